/*
 * Feeds guild messages into an offline network and checks what UIGuildGlobal keeps: the own guild
 * and its members, the apply list, posts, skills and level, lock and unlock times, the shop page
 * and the news. Each test starts its own network and feeds several messages in one call, so later
 * messages act on what earlier ones stored. It disconnects in finally, and any hook set for a test
 * is cleared there too.
 */
using CS;
using Game;
using GUIGlobal;
using Xunit;

namespace Client.Tests
{
    public class GuildTests
    {
        [Fact]
        public void OwnGuildAndMembersAreKept()
        {
            GameNetwork net = Offline.Start();
            try
            {
                // Each member is a name, a post byte and a contribution int. Bob's kick result
                // with 0 comes after the list, so only Ann remains.
                Offline.Feed(net,
                    new Msg(CSMessageType.MSG_PLAYER_GUILD_INFO).Word(7).Name("Wolves").Byte(2),
                    new Msg(CSMessageType.MSG_GUILD_MEMBERS).Byte(2)
                        .Name("Ann").Byte(2).Int(50)
                        .Name("Bob").Byte(0).Int(10),
                    new Msg(CSMessageType.MSG_KICK_MEMBER_RESULT).Byte(0).Name("Bob"));

                Assert.Equal(7, UIGuildGlobal.GuildID);
                Assert.Equal("Wolves", UIGuildGlobal.GuildName);
                Assert.Equal(2, UIGuildGlobal.Duty);
                GuildMember ann = Assert.Single(UIGuildGlobal.Members);
                Assert.Equal("Ann", ann.Name);
                Assert.Equal(50, ann.Contribution);
            }
            finally
            {
                net.Disconnect(true);
            }
        }

        [Fact]
        public void AnsweredApplicantLeavesTheApplyList()
        {
            GameNetwork net = Offline.Start();
            try
            {
                // Answering Cid by name removes him, leaving Dee in the order given.
                Offline.Feed(net,
                    new Msg(CSMessageType.MSG_GUILD_APPLYS).Byte(2).Name("Cid").Name("Dee"),
                    new Msg(CSMessageType.MSG_REPLY_GUILD_APPLY).Name("Cid"));

                Assert.Equal(new[] { "Dee" }, UIGuildGlobal.ApplyList);
            }
            finally
            {
                net.Disconnect(true);
            }
        }

        [Fact]
        public void RefusedPostLeavesTheMemberAsHeWasAndSaysSo()
        {
            GameNetwork net = Offline.Start();
            string shown = null;
            // Holds the last message bar text, so both the success text and the refusal text can
            // be checked.
            UIGlobal.OnShowmessageBarInfo = (type, text, onReturn) => shown = text;
            try
            {
                Offline.Feed(net,
                    new Msg(CSMessageType.MSG_GUILD_MEMBERS).Byte(1).Name("Eve").Byte(0).Int(0),
                    new Msg(CSMessageType.MSG_EMPLOY_GUILD_MEMBER_RESULT).Byte(0).Name("Eve").Byte(3));
                // Result 0 moves Eve's post from 0 to 3.
                Assert.Equal(3, UIGuildGlobal.Members[0].Duty);
                Assert.Equal("Eve has a new post.", shown);

                // Result 1 with post 1 leaves the post at 3; only the shown text changes.
                Offline.Feed(net, new Msg(CSMessageType.MSG_EMPLOY_GUILD_MEMBER_RESULT).Byte(1).Name("Eve").Byte(1));
                Assert.Equal(3, UIGuildGlobal.Members[0].Duty);
                Assert.Equal("The post could not be given.", shown);
            }
            finally
            {
                UIGlobal.OnShowmessageBarInfo = null;
                net.Disconnect(true);
            }
        }

        [Fact]
        public void LearnedSkillAndLevelAreKept()
        {
            GameNetwork net = Offline.Start();
            try
            {
                // Bytes 0, 4 and 2 leave skill index 4 at level 2.
                Offline.Feed(net,
                    new Msg(CSMessageType.MSG_LEARN_GUILD_SKILL).Byte(0).Byte(4).Byte(2),
                    new Msg(CSMessageType.MSG_GUILD_LEVEL).Byte(5));

                Assert.Equal(2, UIGuildGlobal.Skills[4]);
                Assert.Equal(5, UIGuildGlobal.Level);
            }
            finally
            {
                net.Disconnect(true);
            }
        }

        [Fact]
        public void LockedGuildKeepsWhatUnlockingWants()
        {
            GameNetwork net = Offline.Start();
            try
            {
                // MSG_LOCK_GUILD carries no fields, and the two ints that follow are stored as
                // given.
                Offline.Feed(net,
                    new Msg(CSMessageType.MSG_LOCK_GUILD),
                    new Msg(CSMessageType.MSG_UNLOCK_REMAIN).Int(300),
                    new Msg(CSMessageType.MSG_UNLOCK_TIME).Int(3600));

                Assert.True(UIGuildGlobal.IsLocked);
                Assert.Equal(300, UIGuildGlobal.UnLockRemain);
                Assert.Equal(3600, UIGuildGlobal.UnLockTime);
            }
            finally
            {
                net.Disconnect(true);
            }
        }

        [Fact]
        public void ShopPageFillsTheShopItems()
        {
            GameNetwork net = Offline.Start();
            bool updated = false;
            // The hook shows that a shop page raises the update after it is read. It is reset in
            // finally.
            UIGuildGlobal.OnUpdateGuildShop = () => updated = true;
            try
            {
                // Type 1, page 2 and a count of 2, then for each item a word ID, a byte post and
                // an int number.
                Offline.Feed(net, new Msg(CSMessageType.MSG_GUILD_SHOP_ITEM).Byte(1).Word(2).Byte(2)
                    .Word(101).Byte(0).Int(5)
                    .Word(102).Byte(3).Int(1));

                Assert.True(updated);
                Assert.Equal(1, UIGuildGlobal.ShopType);
                Assert.Equal(2, UIGuildGlobal.ShopPage);
                Assert.Equal(2, UIGuildGlobal.ShopItems.Count);
                Assert.Equal(102, UIGuildGlobal.ShopItems[1].ItemID);
                Assert.Equal(3, UIGuildGlobal.ShopItems[1].Post);
                Assert.Equal(1, UIGuildGlobal.ShopItems[1].Num);
            }
            finally
            {
                UIGuildGlobal.OnUpdateGuildShop = null;
                net.Disconnect(true);
            }
        }

        [Fact]
        public void NewsIsKeptInOrder()
        {
            GameNetwork net = Offline.Start();
            try
            {
                // A count, then for each entry an int time, a byte type and a name. Entries stay
                // in feed order.
                Offline.Feed(net, new Msg(CSMessageType.MSG_PLAYER_GUILD_NEWS).Byte(2)
                    .Int(1000).Byte(1).Name("Fay")
                    .Int(2000).Byte(2).Name("Gus"));

                Assert.Equal(2, UIGuildGlobal.News.Count);
                Assert.Equal(2000, UIGuildGlobal.News[1].Time);
                Assert.Equal(2, UIGuildGlobal.News[1].Type);
                Assert.Equal("Gus", UIGuildGlobal.News[1].Name);
            }
            finally
            {
                net.Disconnect(true);
            }
        }
    }
}
