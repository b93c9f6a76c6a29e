using System.Collections.Generic;
using TyBase;

namespace GUIGlobal
{
    // Keys of a purchase, recharge totals and holiday recharge offers.
    public static class UIPayGlobal
    {
        public static string RandomKey;
        public static string PublickKey;
        // Recharge: the total, the monthly gift money and the days left on the month card.
        public static int PayAwardValue;
        public static int AwardMonthsValue;
        public static int MonthCardValue;
        // Holiday: recharges made, the dates of the offer (yyyymmdd), the exchanges and the gift packs' item ids.
        public static byte HolidayPayCount;
        public static int HolidayBeginDate;
        public static int HolidayEndDate;
        public static List<HolidayExchange> HolidayExchanges = new List<HolidayExchange>();
        public static List<ushort> HolidayGifts = new List<ushort>();

        public static NormalEvent OnGetRandomKeyAndPublicResoult;
        public static void GetRandomKeyAndPublicResoult()
        {
            if (OnGetRandomKeyAndPublicResoult != null)
                OnGetRandomKeyAndPublicResoult();
        }

        public static NormalEvent OnUpdateVipInfo;
        public static void UpdateVipInfo()
        {
            if (OnUpdateVipInfo != null)
                OnUpdateVipInfo();
        }

        public static NormalEvent OnUpdateHoliday;
        public static void UpdateHoliday()
        {
            if (OnUpdateHoliday != null)
                OnUpdateHoliday();
        }
    }
}
