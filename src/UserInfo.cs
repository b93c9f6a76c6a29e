    /// <summary>
    /// Plain holder of public user fields: uid, phone number, avatar, nickname and zone.
    /// </summary>
    public class UserInfo{
		public string uid;
		public string phoneNumber;
		public string avatar;
		public string nickName;
		public string zone;
	}
