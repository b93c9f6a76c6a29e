/*
 * Builds and sends the client's outgoing packets over tcpClient, and decodes four incoming object
 * notifications. Every outgoing packet starts with a two-byte total length and a two-byte message
 * ID, written by BitConverter in machine byte order. The rest of the packet is either appended
 * field by field to a PacketBuffer or produced by marshalling a fixed struct whose pktSize comes
 * from Marshal.SizeOf. Account packets are encrypted with EncryptKey and only sent once
 * UILoginGlobal.CryptIsOk holds, while the device report is XORed as a whole. Move and chase
 * packets share SyncTimeLocker with the time-sync state, mask coordinates and time with
 * EncryptKey, and hand an unmasked copy to GameRecorder while it records.
 */
using UnityEngine;
using System.Text;
using Game.MessagePacket;
using MyNetwork;
using System.Runtime.InteropServices;
using System;
using GUIGlobal;
using GameEngine;
using GameUI;

namespace Game
{
    public partial class GameNetwork
    {

        /// <summary>
        /// Reads an object ID and a word from the current netMessage buffer and passes the word to
        /// that actor's health bar as its shield value; a message for an actor that
        /// GameGloble.FindActor does not find is dropped.
        /// </summary>
        private void HandleObjectShieldValue()
        {
            PktObjectWord pkt = new PktObjectWord();
            // The instance from the line above only supplies the type for BytesToStruct, whose
            // result then replaces it.
            pkt = (PktObjectWord)MyCommon.BytesToStruct(netMessage.mBuffer, pkt.GetType());

            ActorController show = GameGloble.FindActor(pkt.objID);
            if (show != null)
            {
                show.HealthBar.SetShield(pkt.word);
            }
        }

        /// <summary>
        /// Same decoding as HandleObjectShieldValue, but the word goes to DecShield on the found
        /// actor instead of SetShield.
        /// </summary>
        private void handleObjectRemoveShield()
        {
            PktObjectWord pkt = new PktObjectWord();
            pkt = (PktObjectWord)MyCommon.BytesToStruct(netMessage.mBuffer, pkt.GetType());

            ActorController show = GameGloble.FindActor(pkt.objID);
            if (show != null)
            {
           
                show.HealthBar.DecShield( pkt.word );
            }
        }

        /// <summary>
        /// Turns the actor into the role whose ID arrives in the word field; nothing happens unless
        /// both the actor and the role are found.
        /// </summary>
        private void HandleObjectTransform()
        {
            PktObjectWord pkt = new PktObjectWord();
            pkt = (PktObjectWord)MyCommon.BytesToStruct(netMessage.mBuffer, pkt.GetType());

            ActorController show = GameGloble.FindActor(pkt.objID);
            if (show != null)
            {
                TyRole original = RoleList.FindRole(pkt.word);
                if (original != null)
                {                  
                 
                    show.TransformRole(original);
                }
            }
        }

        /// <summary>
        /// Uses the notify layout, which carries only the object ID, and tells the found actor to
        /// cancel its transformation.
        /// </summary>
        private void HandleObjectCancelTransform()
        {
            PktObjectNotify pkt = new PktObjectNotify();
            pkt = (PktObjectNotify)MyCommon.BytesToStruct(netMessage.mBuffer, pkt.GetType());

            ActorController show = GameGloble.FindActor(pkt.objID);
            if (show != null)
            {        
                show.CancelTransform();

            }
        }

        /// <summary>
        /// Sends a header-only packet: declared size 4 covers just the length and ID fields, which
        /// is why SendLeaveRoom, SendStartGame and SendCancelMatching can pass only an ID.
        /// </summary>
        public void SendBasePacket(ushort ID)
        {
            PacketBuffer buffer = new PacketBuffer(5);
            buffer.AddBytes(BitConverter.GetBytes((UInt16)4));
            buffer.AddBytes(BitConverter.GetBytes(ID));
            tcpClient.Send(buffer);
        }

        public void SendPingPacket()
        {
            // Zero or negative pingValue is sent as 0; positive values are cut to 16 bits by the
            // cast.
            ushort ping = 0;
            if (pingValue > 0)
            {
                ping = (ushort)pingValue;
            }

            PacketBuffer buffer = new PacketBuffer(16);
            // Declared size 10 is the 4 header bytes plus the 4-byte float from Time.time and the
            // 2-byte ping.
            buffer.AddBytes(BitConverter.GetBytes((UInt16)10));
            buffer.AddBytes(BitConverter.GetBytes((UInt16)3));
            buffer.AddBytes(BitConverter.GetBytes(Time.time));
            buffer.AddBytes(BitConverter.GetBytes(ping));

             
            tcpClient.Send(buffer);
        }


        //设备信息上报（采用不定长,计算长度，再放入）
        public void SendDeviceInfo()
        {

            PacketBuffer buffer = new PacketBuffer((UInt16)512);
            buffer.AddBytes(BitConverter.GetBytes((UInt16)1));            
            buffer.AddBytes(BitConverter.GetBytes((UInt16)20));

            // Each text field is written as one length byte followed by its UTF-8 bytes, after
            // UIService.GetLengthUTFString is applied with that field's own bound; the one-byte
            // prefix can express at most 255 bytes.
            String aString = UIService.GetLengthUTFString(SystemInfo.deviceType.ToString(), 20);
            byte[] aByte = System.Text.Encoding.UTF8.GetBytes(aString);
            buffer.AddByte((byte)aByte.Length);
            buffer.AddBytes(aByte);

            aString = UIService.GetLengthUTFString(SystemInfo.deviceModel, 60);
            aByte = System.Text.Encoding.UTF8.GetBytes(aString);
            buffer.AddByte((byte)aByte.Length);
            buffer.AddBytes(aByte);

            aString = UIService.GetLengthUTFString(SystemInfo.deviceUniqueIdentifier, 60);
            aByte = System.Text.Encoding.UTF8.GetBytes(aString);
            buffer.AddByte((byte)aByte.Length);
            buffer.AddBytes(aByte);

            aString = UIService.GetLengthUTFString(SystemInfo.graphicsDeviceName, 45);
            aByte = System.Text.Encoding.UTF8.GetBytes(aString);
            buffer.AddByte((byte)aByte.Length);
            buffer.AddBytes(aByte);

            // Numeric fields such as the memory sizes are written as four raw bytes with no
            // prefix, so their position in this sequence must match what the server reads.
            buffer.AddBytes(BitConverter.GetBytes((UInt32)SystemInfo.graphicsMemorySize));

            aString = UIService.GetLengthUTFString(operatingSystem, 45);
            aByte = System.Text.Encoding.UTF8.GetBytes(aString);
            buffer.AddByte((byte)aByte.Length);
            buffer.AddBytes(aByte);

            buffer.AddBytes(BitConverter.GetBytes((UInt32)SystemInfo.systemMemorySize));

            aString = UIService.GetLengthUTFString(SystemInfo.processorType, 45);
            aByte = System.Text.Encoding.UTF8.GetBytes(aString);
            buffer.AddByte((byte)aByte.Length);
            buffer.AddBytes(aByte);


            buffer.AddBytes(BitConverter.GetBytes((UInt32)SystemInfo.processorCount));

            // Screen.width and Screen.height are ints, four bytes each.
            buffer.AddBytes(BitConverter.GetBytes(Screen.width));
            buffer.AddBytes(BitConverter.GetBytes(Screen.height));

            aString = UIService.GetLengthUTFString(UIGlobal.Version, 64);
            aByte = System.Text.Encoding.UTF8.GetBytes(aString);
            buffer.AddByte((byte)aByte.Length);
            buffer.AddBytes(aByte);

            // Only a local-area connection is reported as Wi-Fi; any other reachability, including
            // none, is reported as mobile.
            if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
            {
                aString = UIService.GetLengthUTFString("Wi-Fi", 64);
            }
            else
            {
                aString = UIService.GetLengthUTFString("Mobile Internet", 64);
            }
            aByte = System.Text.Encoding.UTF8.GetBytes(aString);
            buffer.AddByte((byte)aByte.Length);
            buffer.AddBytes(aByte);

            aString = UIService.GetLengthUTFString("Unkown", 64);
            aByte = System.Text.Encoding.UTF8.GetBytes(aString);
            buffer.AddByte((byte)aByte.Length);
            buffer.AddBytes(aByte);




            // Screen.dpi is a float, so this adds four bytes.
            buffer.AddBytes(BitConverter.GetBytes(Screen.dpi));


            aString = UIService.GetLengthUTFString(SystemInfo.graphicsDeviceID.ToString(), 64);
            aByte = System.Text.Encoding.UTF8.GetBytes(aString);
            buffer.AddByte((byte)aByte.Length);
            buffer.AddBytes(aByte);
     

            // Total number of bytes appended so far, header included.
            UInt16 byteLen = (UInt16)buffer.Length;

            // Writes that total over the first two bytes, low byte first; for 300 bytes (0x12C),
            // byte 0 gets 0x2C and byte 1 gets 0x01. This is done before XORMessage runs.
            buffer.mBuffer[0] = (byte)(byteLen & 0xFF);
            buffer.mBuffer[1] = (byte)(byteLen >> 8);

            buffer.XORMessage();
            tcpClient.Send(buffer);
        }

        public void SendHandsShake()
        {
            // Declared size 6 leaves two bytes after the header for GameVersion.
            PacketBuffer buffer = new PacketBuffer((UInt16)7);
            buffer.AddBytes(BitConverter.GetBytes((UInt16)6));
            buffer.AddBytes(BitConverter.GetBytes((UInt16)19));
            buffer.AddBytes(BitConverter.GetBytes(GameVersion));
            tcpClient.Send(buffer);
        }


        /// <summary>
        /// Returns without sending anything while UILoginGlobal.CryptIsOk is false. Declared size
        /// 57 is 4 header bytes, 21 for the account field with its 20-byte limit, and 16 for each
        /// of the two MD5 fields.
        /// </summary>
        public void SendRegistAccount(string Account, string Password, string SuperPW) {
            if (!UILoginGlobal.CryptIsOk)
                return;

            PacketBuffer buffer = new PacketBuffer((UInt16)64);
            buffer.AddBytes(BitConverter.GetBytes((UInt16)57));
            buffer.AddBytes(BitConverter.GetBytes((UInt16)24));

            buffer.AddDelphiString(Account, 20);
            buffer.AddMD5String(Password);
            buffer.AddMD5String(SuperPW);

            // Encryption runs after the last field is appended and just before sending.
            buffer.DoMyEncrypt(EncryptKey);
            tcpClient.Send(buffer);

        }

        /// <summary>
        /// Same CryptIsOk guard as SendRegistAccount; declared size 79 is 4 for the header, 21 for
        /// the account, 16 for the MD5 password and 19 each for the real-name and ID fields with
        /// their 18-byte limits.
        /// </summary>
        public void SendRegistAccountByReal(string account, string password, string realName, string realID)
        {
            if (!UILoginGlobal.CryptIsOk)
                return;

            PacketBuffer buffer = new PacketBuffer((UInt16)80);
            buffer.AddBytes(BitConverter.GetBytes((UInt16)79));
            buffer.AddBytes(BitConverter.GetBytes((UInt16)26));

            buffer.AddDelphiString(account, 20);
            buffer.AddMD5String(password);
            // realName goes through the UTF-8 variant, while account and realID use
            // AddDelphiString.
            buffer.AddDelphiStringByUTF8(realName, 18);
            buffer.AddDelphiString(realID, 18);

            buffer.DoMyEncrypt(EncryptKey);
            tcpClient.Send(buffer);

        }

        /// <summary>
        /// Same 57-byte layout as SendRegistAccount under message ID 28: the account, then the old
        /// and new passwords as MD5 fields.
        /// </summary>
        public void SendChangePassword(string account, string oldPW, string newPW)
        {
            if (!UILoginGlobal.CryptIsOk)
                return;

            PacketBuffer buffer = new PacketBuffer((UInt16)64);
            buffer.AddBytes(BitConverter.GetBytes((UInt16)57));
            buffer.AddBytes(BitConverter.GetBytes((UInt16)28));

            buffer.AddDelphiString(account, 20);
            buffer.AddMD5String(oldPW);
            buffer.AddMD5String(newPW);
            buffer.DoMyEncrypt(EncryptKey);
            tcpClient.Send(buffer);
        }

        /// <summary>
        /// Declared size 41 is 4 header bytes, 21 for the account field and 16 for the MD5
        /// password; the whole call is skipped while CryptIsOk is false.
        /// </summary>
        public void SendCryptLoginAccount(string Account, string Password) {
            if (!UILoginGlobal.CryptIsOk)
                return;

            PacketBuffer buffer = new PacketBuffer((UInt16)64);
            buffer.AddBytes(BitConverter.GetBytes((UInt16)41));
            buffer.AddBytes(BitConverter.GetBytes((UInt16)21));
            buffer.AddDelphiString(Account, 20);
            buffer.AddMD5String(Password);

            buffer.DoMyEncrypt(EncryptKey);
            tcpClient.Send(buffer);
        }

        /// <summary>
        /// The struct is marshalled and sent as given, so the caller must already have filled in
        /// its size and type fields.
        /// </summary>
        public void SendDeviceTest(PktDeviceTest deviceTest)
        {
            byte[] buffer = MyCommon.StructToBytesArray(deviceTest);
            tcpClient.Send(buffer);
        }

        /// <summary>
        /// Declared size 23 is the 4-byte header plus 19 for the name field limited to 18 bytes;
        /// msgID alone decides which request this is.
        /// </summary>
        public void SendPlayerNameMessage(string  playerName, ushort msgID)
        {          

            PacketBuffer buffer = new PacketBuffer((UInt16)32);
            buffer.AddBytes(BitConverter.GetBytes((UInt16)23));
            buffer.AddBytes(BitConverter.GetBytes(msgID));
           
            buffer.AddDelphiStringByUTF8(playerName, 18);
            tcpClient.Send(buffer);

        }

        //发送  字符串 +  1个字节的ByteMessage
        public void SendPlayerNameByteMessage(string playerName, byte aByte, ushort msgID)
        {
            // One byte more than SendPlayerNameMessage, hence declared size 24.
            PacketBuffer buffer = new PacketBuffer((UInt16)32);
            buffer.AddBytes(BitConverter.GetBytes((UInt16)24));
            buffer.AddBytes(BitConverter.GetBytes(msgID));
            buffer.AddDelphiStringByUTF8(playerName, 18);
            buffer.AddByte(aByte);

            tcpClient.Send(buffer);
        }

        /// <summary>
        /// Same layout as SendPlayerNameByteMessage, with message ID 512 and the matching type as
        /// the trailing byte.
        /// </summary>
        public void SendCreateTeam(string playerName, byte matchingType)
        {
            PacketBuffer buffer = new PacketBuffer((UInt16)32);
            buffer.AddBytes(BitConverter.GetBytes((UInt16)24));
            buffer.AddBytes(BitConverter.GetBytes((UInt16)512));
            buffer.AddDelphiStringByUTF8(playerName, 18);
            buffer.AddByte(matchingType);

            tcpClient.Send(buffer);
        }



        //发送ID和一个字节的命令
        public void SendBytePacket(UInt16 msgID ,byte aByte)
        {
            // Declared size 5: header plus the single byte.
            PacketBuffer buffer = new PacketBuffer((UInt16)6);
            buffer.AddBytes(BitConverter.GetBytes((UInt16)5));
            buffer.AddBytes(BitConverter.GetBytes(msgID));
            buffer.AddByte(aByte);
            tcpClient.Send(buffer);

        }


        
        //发送ID和两个字节的命令
        public void SendWordPacket(UInt16 msgID, ushort aWord)
        {
            // Declared size 6: header plus the two-byte word.
            PacketBuffer buffer = new PacketBuffer((UInt16)10);
            buffer.AddBytes(BitConverter.GetBytes((UInt16)6));
            buffer.AddBytes(BitConverter.GetBytes(msgID));
            buffer.AddBytes(BitConverter.GetBytes(aWord));
            tcpClient.Send(buffer);
        }


        //发送ID和四个字节的命令
        public void SendUIntPacket(UInt16 msgID, UInt32 aUInt)
        {
            // Declared size 8: header plus the four-byte value.
            PacketBuffer buffer = new PacketBuffer((UInt16)10);
            buffer.AddBytes(BitConverter.GetBytes((UInt16)8));
            buffer.AddBytes(BitConverter.GetBytes(msgID));
            buffer.AddBytes(BitConverter.GetBytes(aUInt));
            tcpClient.Send(buffer);
        }

        //发送一个固定长度的字符串
        public void SendStringPacket(UInt16 msgID, string str, byte maxLen)
        {
            // Capacity is maxLen + 10, and the declared size is maxLen + 5: 4 header bytes plus
            // maxLen + 1 for the string field. With maxLen 16 that gives 21.
            PacketBuffer buffer = new PacketBuffer((UInt16)(maxLen + 10));
            buffer.AddBytes(BitConverter.GetBytes((UInt16)(maxLen + 5)));
            buffer.AddBytes(BitConverter.GetBytes(msgID));
            buffer.AddDelphiString(str, maxLen);
            tcpClient.Send(buffer);

        }


        //发送喊话请求
        public void SendHornChat(string chat, UInt16 msgID, byte channel)
        {
            // The text is bounded by GetLengthUTFString before encoding, and the declared size is
            // taken from the resulting byte count.
            chat = UIService.GetLengthUTFString(chat, 200);
            byte[] chatBytes = System.Text.Encoding.UTF8.GetBytes(chat);

            PacketBuffer buffer = new PacketBuffer((ushort)250);
            // 24 covers the 4-byte header, the channel byte and the 19-byte nickname field, so a
            // 30-byte chat declares 54.
            buffer.AddBytes(BitConverter.GetBytes((UInt16)(24 + chatBytes.Length)));
            buffer.AddBytes(BitConverter.GetBytes(msgID));
            buffer.AddByte(channel);
            buffer.AddDelphiStringByUTF8(GameGloble.PlayerInfo.NickName,18);
            buffer.AddBytes(chatBytes, chatBytes.Length);
            tcpClient.Send(buffer);
        }

        public void SendGuildNote(string note)
        {
            // The note is bounded by GetLengthUTFString and then written into a 100-byte field;
            // declared size 105 is 4 + 101.
            note = UIService.GetLengthUTFString(note, 100);
            PacketBuffer buffer = new PacketBuffer((ushort)150);
            buffer.AddBytes(BitConverter.GetBytes((UInt16)105));
            buffer.AddBytes(BitConverter.GetBytes((UInt16)531));
            buffer.AddDelphiStringByUTF8(note, 100);
            tcpClient.Send(buffer);
        }

        public void SendGuildActivateItem(byte post, ushort itemID, int itemNum)
        {
            PacketBuffer buffer = new PacketBuffer((ushort)16);
            // Declared size 11: header, one byte for post, two for itemID and four for the int
            // itemNum.
            buffer.AddBytes(BitConverter.GetBytes((UInt16)11));
            buffer.AddBytes(BitConverter.GetBytes((UInt16)543));
            buffer.AddByte(post);
            buffer.AddBytes(BitConverter.GetBytes(itemID));
            buffer.AddBytes(BitConverter.GetBytes(itemNum));
            tcpClient.Send(buffer);
        }

        /// <summary>
        /// Struct-based form: the size field follows PktByteWord's marshalled layout, and page and
        /// type land wherever that layout places Word and Byte.
        /// </summary>
        public void SenderGuildShopItem(byte type, ushort page)
        {
            PktByteWord pkt = new PktByteWord();
            pkt.pktSize = (ushort)Marshal.SizeOf(pkt);
            pkt.pktType = 541;
            pkt.Word = page;
            pkt.Byte = type;
            byte[] buffer = MyCommon.StructToBytesArray(pkt);
            tcpClient.Send(buffer);
        }


        public void SendReplyInviteGuild(byte accept, ushort guildID)
        {
            PacketBuffer buffer = new PacketBuffer((UInt16)10);
            // Declared size 7: header, the accept byte and the two-byte guild ID.
            buffer.AddBytes(BitConverter.GetBytes((UInt16)7));
            buffer.AddBytes(BitConverter.GetBytes((UInt16)526));
            buffer.AddByte(accept);
            buffer.AddBytes(BitConverter.GetBytes(guildID));            
            tcpClient.Send(buffer);
        }

        //发送继续游戏请求
        public void SendContinueGame(bool Continue) {

            // true is sent as 1 and false as 0 in the single body byte.
            PktByte packet = new PktByte();
            packet.pktSize = (UInt16)Marshal.SizeOf(packet);
            packet.pktType = 105;
            if (Continue)
                packet.Byte = 1;
            else
                packet.Byte = 0;
            byte[] buffer = MyCommon.StructToBytesArray(packet);
            tcpClient.Send(buffer);
        }

        public void SendCreateActor(string NickName, byte HeadID)
        {
            // CreateRoleName is set before the length check, so it holds the name even when the
            // request is not sent.
            CreateRoleName = NickName;

            // The name is rejected, with nothing sent, when its UTF-8 form is 19 bytes or more,
            // which matches the 18-byte limit of the field written below. Under a non-UTF-8
            // default encoding, the name is first converted to UTF-8 for this check.
            Byte[] NickNames = Encoding.Default.GetBytes(NickName);
            if (Encoding.Default == Encoding.UTF8)
            {
                if (NickNames.Length >= 19)
                    return;
            }
            else
            {
                Byte[] NickNames2 = Encoding.Convert(Encoding.Default, Encoding.UTF8, NickNames);
                if (NickNames2.Length >= 19)
                    return;
            }



            PacketBuffer buffer = new PacketBuffer((UInt16)32);
            // Declared size 24: header, 19 for the name field and one for HeadID.
            buffer.AddBytes(BitConverter.GetBytes((UInt16)24));
            buffer.AddBytes(BitConverter.GetBytes((UInt16)33));
            buffer.AddDelphiStringByUTF8(NickName, 18);
            buffer.AddByte(HeadID);
            tcpClient.Send(buffer);
        }

        public void SendQueryRoomList(ushort StartIndex) {
            PktWord packet = new PktWord();
            packet.pktSize = (UInt16)Marshal.SizeOf(packet);
            packet.pktType = 101;
            packet.Word = StartIndex;
            byte[] buffer = MyCommon.StructToBytesArray(packet);
            tcpClient.Send(buffer);
        }

        //发送加入房间
        public void SendEnterRoom(ushort RoomID) {
            // RoomID is the only payload here, under type 103; SendEnterRoomEx adds a password
            // under type 106.
            PktWord packet = new PktWord();
            packet.pktSize = (UInt16)Marshal.SizeOf(packet);
            packet.pktType = 103;
            packet.Word = RoomID;
            byte[] buffer = MyCommon.StructToBytesArray(packet);
            tcpClient.Send(buffer);
        }

        public void SendEnterRoomEx(ushort RoomID, string password)
        {
            PacketBuffer buffer = new PacketBuffer((UInt16)32);
            // Declared size 23: header, the two-byte room ID and 17 for the password field limited
            // to 16.
            buffer.AddBytes(BitConverter.GetBytes((UInt16)23));
            buffer.AddBytes(BitConverter.GetBytes((UInt16)106));
            buffer.AddBytes(BitConverter.GetBytes(RoomID));
            buffer.AddDelphiString(password, 16);
            tcpClient.Send(buffer);
        }

        public void SendLeaveRoom()
        {
            SendBasePacket(104);
        }

        //发送椅子命令
        public void SendChangeSeat(byte SeatID) {
            PktByte packet = new PktByte();
            packet.pktSize = (UInt16)Marshal.SizeOf(packet);
            packet.pktType = 112;
            packet.Byte = SeatID;
            byte[] buffer = MyCommon.StructToBytesArray(packet);
            tcpClient.Send(buffer);
        }

        //发送踢人命令
        public void SendKickPlayer(byte SeatID) {
            PktByte packet = new PktByte();
            packet.pktSize = (UInt16)Marshal.SizeOf(packet);
            packet.pktType = 114;
            packet.Byte = SeatID;
            byte[] buffer = MyCommon.StructToBytesArray(packet);
            tcpClient.Send(buffer);
        }

        //发送添加人机
        public void SendAddAI(byte SeatID, byte AILevel) {
            PktByte packet = new PktByte();
            packet.pktSize = (UInt16)Marshal.SizeOf(packet);
            packet.pktType = 115;
            // Packs both values into one byte, with SeatID in the low four bits and AILevel in the
            // high four. Seat 3 at level 2 becomes 3 + 32 = 35 (0x23); a seat ID of 16 or more
            // would spill into the level bits.
            packet.Byte = (byte)(SeatID + (AILevel << 4));
            byte[] buffer = MyCommon.StructToBytesArray(packet);
            tcpClient.Send(buffer);
        }

        //发送英雄选择
        public void SendSelectHero(byte HeroID, byte SkinID)
        {
            // Hero and skin IDs go into the two bytes of PktByte2, in that order.
            PktByte2 packet = new PktByte2();
            packet.pktSize = (UInt16)Marshal.SizeOf(packet);
            packet.pktType = 111;
            packet.Byte1 = HeroID;
            packet.Byte2 = SkinID;
            byte[] buffer = MyCommon.StructToBytesArray(packet);
            tcpClient.Send(buffer);
        }

        //发送武器选择
        public void SendSelectWeapon(byte WeaponIndex)
        {
            PktByte packet = new PktByte();
            packet.pktSize = (UInt16)Marshal.SizeOf(packet);
            packet.pktType = 10012;
            packet.Byte = WeaponIndex;
            byte[] buffer = MyCommon.StructToBytesArray(packet);
            tcpClient.Send(buffer);
        }


        public void SendSelectSkills(byte skill1, byte skill2)
        {
            PktByte2 packet = new PktByte2();
            packet.pktSize = (UInt16)Marshal.SizeOf(packet);
            packet.pktType = 142;
            packet.Byte1 = skill1;
            packet.Byte2 = skill2;
            byte[] buffer = MyCommon.StructToBytesArray(packet);
            tcpClient.Send(buffer);
        }
        //发送创建房间--1000号段密码不加密
        public void SendCreateRoom(string RoomName, string Password, byte MapID, byte Flag = 0) {
            // Declared size 48: header, 25 for the UTF-8 room name (limit 24), 17 for the password
            // (limit 16), then the map byte and the flag byte.
            PacketBuffer buffer = new PacketBuffer((UInt16)50);
            buffer.AddBytes(BitConverter.GetBytes((UInt16)48));
            buffer.AddBytes(BitConverter.GetBytes((UInt16)102));            
            buffer.AddDelphiStringByUTF8(RoomName, 24);            
            buffer.AddDelphiString(Password, 16);            
            buffer.AddByte(MapID);
            buffer.AddByte(Flag);

            tcpClient.Send(buffer);
        }

        //购买英雄
        public void SendBuyHero(bool GoldBuy, ushort HeroID) {
            PktWord packet = new PktWord();
            packet.pktSize = (UInt16)Marshal.SizeOf(packet);
            // The choice of currency is carried only by the message type: 131 for gold, 132
            // otherwise.
            if (GoldBuy)
                packet.pktType = 131;
            else
                packet.pktType = 132;
            packet.Word = HeroID;
            byte[] buffer = MyCommon.StructToBytesArray(packet);
            tcpClient.Send(buffer);
        }

        public void SendBuyWeapon(ushort WeaponID)
        {
            PktWord packet = new PktWord();
            packet.pktSize = (UInt16)Marshal.SizeOf(packet);
            packet.pktType = 10053;
            packet.Word = WeaponID;
            byte[] buffer = MyCommon.StructToBytesArray(packet);
            tcpClient.Send(buffer);
        }

        //发送禁用英雄
        public void SendBanHero(byte heroID)
        {
            PktByte packet = new PktByte();
            packet.pktSize = (UInt16)Marshal.SizeOf(packet);
            packet.pktType = 10101;
            packet.Byte = heroID;
            byte[] buffer = MyCommon.StructToBytesArray(packet);
            tcpClient.Send(buffer);
        }

        //请求换英雄
        public void SendQueryChangeHero(byte SeatID)
        {
            // Same single-byte layout as SendRequestChangeHero; only the message type differs
            // (10102 versus 10103).
            PktByte packet = new PktByte();
            packet.pktSize = (UInt16)Marshal.SizeOf(packet);
            packet.pktType = 10102;
            packet.Byte = SeatID;
            byte[] buffer = MyCommon.StructToBytesArray(packet);
            tcpClient.Send(buffer);
        }

        //直接换英雄
        public void SendRequestChangeHero(byte SeatID)
        {
            PktByte packet = new PktByte();
            packet.pktSize = (UInt16)Marshal.SizeOf(packet);
            packet.pktType = 10103;
            packet.Byte = SeatID;
            byte[] buffer = MyCommon.StructToBytesArray(packet);
            tcpClient.Send(buffer);
        }

        //发送答复
        public void SendReplyChangeHero(byte IsOk)
        {
            PktByte packet = new PktByte();
            packet.pktSize = (UInt16)Marshal.SizeOf(packet);
            packet.pktType = 10104;
            packet.Byte = IsOk;
            byte[] buffer = MyCommon.StructToBytesArray(packet);
            tcpClient.Send(buffer);
        }

        //发送开始游戏
        public void SendStartGame() {
            SendBasePacket(113);
        }

        

        //发送快速匹配
        public void SendMatchingGame(byte matchingType)
        {
            PktByte packet = new PktByte();
            packet.pktSize = (UInt16)Marshal.SizeOf(packet);
            packet.pktType = 514;
            packet.Byte = matchingType;
            byte[] buffer = MyCommon.StructToBytesArray(packet);
            tcpClient.Send(buffer);


        }
        
        

        //发送取消匹配
        public void SendCancelMatching() {
            SendBasePacket(134);
        }

        

        //发送触发点击事件
        public void SendNotifyEvent(byte EventID)
        {
            PktByte packet = new PktByte();
            packet.pktSize = (UInt16)Marshal.SizeOf(packet);
            packet.pktType = 1022;
            packet.Byte = EventID;
            byte[] buffer = MyCommon.StructToBytesArray(packet);
            tcpClient.Send(buffer);
        }


        //发送房间聊天
        public void SendRoomTalk(string chat)
        {
            // A chat longer than 200 UTF-8 bytes is cut to its first 200 bytes. The declared size
            // is chatLen + 4, so a 50-byte message declares 54 in a 60-byte buffer.
            byte[] chatBytes = System.Text.Encoding.UTF8.GetBytes(chat);
            int chatLen = chatBytes.Length;
            if( chatLen > 200 ) {
                chatLen = 200;
            }
            PacketBuffer buffer = new PacketBuffer((UInt16)(chatLen + 10));
            buffer.AddBytes(BitConverter.GetBytes((UInt16)(chatLen + 4)));
            buffer.AddBytes(BitConverter.GetBytes((UInt16)116));            
            buffer.AddBytes(chatBytes, chatLen);

            tcpClient.Send(buffer);
        }

        //向社区发送聊天数据
        public void SendSocietyTalk(string playerName, string chat)
        {
            byte[] chatBytes = System.Text.Encoding.UTF8.GetBytes(chat);
            int chatLen = chatBytes.Length;
            if (chatLen > 200)
            {
                chatLen = 200;
            }

            PacketBuffer buffer = new PacketBuffer((UInt16)(chatLen + 30));
            // 23 is the 4-byte header plus the 19-byte name field, so the chat bytes follow
            // directly after the name.
            buffer.AddBytes(BitConverter.GetBytes((UInt16)(chatLen + 23)));
            buffer.AddBytes(BitConverter.GetBytes((UInt16)515));
            buffer.AddDelphiStringByUTF8(playerName, 18);
            buffer.AddBytes(chatBytes, chatLen);

            tcpClient.Send(buffer);
        }        


        //发送战斗聊天数据
        public void SendFightTalk(string chat)
        {
            byte[] chatBytes = System.Text.Encoding.UTF8.GetBytes(chat);
            int chatLen = chatBytes.Length;
            if (chatLen > 200)
            {
                chatLen = 200;
            }

            PacketBuffer buffer = new PacketBuffer((UInt16)(chatLen + 10));
            // 5 covers the header and the target-type byte taken from UIGlobal.sendTargetType.
            buffer.AddBytes(BitConverter.GetBytes((UInt16)(chatLen + 5)));
            buffer.AddBytes(BitConverter.GetBytes((UInt16)0x03F3));
            buffer.AddByte((byte)UIGlobal.sendTargetType);
            buffer.AddBytes(chatBytes, chatLen);

            tcpClient.Send(buffer);
        }

        //发送观战聊天数据
        public void SendViewTalk(string chat)
        {
            byte[] chatBytes = System.Text.Encoding.UTF8.GetBytes(chat);
            int chatLen = chatBytes.Length;
            if (chatLen > 200)
            {
                chatLen = 200;
            }

            PacketBuffer buffer = new PacketBuffer((UInt16)(chatLen + 10));
            // Same layout as SendFightTalk, under message ID 0x03F5.
            buffer.AddBytes(BitConverter.GetBytes((UInt16)(chatLen + 5)));
            buffer.AddBytes(BitConverter.GetBytes((UInt16)0x03F5));
            buffer.AddByte((byte)UIGlobal.sendTargetType);
            buffer.AddBytes(chatBytes, chatLen);

            tcpClient.Send(buffer);
        }

        //发送快捷聊天数据
        public void SendShortcatChat(byte index)
        {
            PktByte packet = new PktByte();
            packet.pktSize = (UInt16)Marshal.SizeOf(packet);
            packet.pktType = 0x03F6;
            packet.Byte = index;
            byte[] buffer = MyCommon.StructToBytesArray(packet);
            tcpClient.Send(buffer);
        }

        //发送地图信号
        public void SendMapHint(byte hintType,byte MapX,byte MapY)
        {
            // The hint type and both map coordinates are single bytes, so each coordinate ranges
            // from 0 to 255.
            PktMapHint packet = new PktMapHint();
            packet.pktSize = (UInt16)Marshal.SizeOf(packet);
            packet.pktType = 1299;
            packet.hintType = hintType;
            packet.mapX = MapX;
            packet.mapY = MapY;
            byte[] buffer = MyCommon.StructToBytesArray(packet);
            tcpClient.Send(buffer);
        }

        //发送移动命令
        public bool SendMovePacket(Vector3 pos, Vector3 target)
        {
            byte[] buffer = null;
            // The whole build-and-send runs under SyncTimeLocker, so the sync values read below
            // cannot change partway through.
            lock (SyncTimeLocker)
            {
                // Before time sync is done, no move is sent: the main actor's current action is
                // cancelled and false tells the caller the move did not go out.
                if (!AlreadySync)
                {
                    GameGloble.MainActor.CancelAction(true);
                    return false;
                }

                // seed and the mask cc (the low 16 bits of EncryptKey) are recomputed on every
                // call from the current sync key and EncryptKey.
                UInt32 seed = (lastSyncKey ^ 0x2E);
                UInt16 cc = (UInt16)(EncryptKey & 0xFFFF);
                PktMove packet = new PktMove();
                packet.pktSize = (UInt16)Marshal.SizeOf(packet);
                packet.pktType = 1202;
                // Positions are sent in tenths of a unit, truncated to Int16 and then XORed with
                // cc, so x = 12.34 becomes 123 before masking. Scaled values must fit in Int16,
                // which is about ±3276.7 units; target coordinates are not scaled.
                packet.X = (Int16)(((Int16)(pos.x * 10)) ^ cc);
                packet.Y = (Int16)(((Int16)(pos.z * 10)) ^ cc);
                packet.targetX = (Int16)(((Int16)target.x) ^ cc);
                packet.targetY = (Int16)(((Int16)target.z) ^ cc);
                // The time field is (lastSyncBeginTick ^ seed) plus the milliseconds from
                // Time.time minus (lastSyncBeginTime ^ lastSyncKey); that sum is then XORed with
                // seed and EncryptKey.
                packet.GameTime = ((lastSyncBeginTick ^ seed) + (UInt32)(Time.time * 1000 - (lastSyncBeginTime ^ lastSyncKey))) ^ seed ^ EncryptKey;
                buffer = MyCommon.StructToBytesArray(packet);
                tcpClient.Send(buffer);                               
            }

            // Recording happens outside the lock and only after a packet was built and sent.
            if (GameRecorder.Recording)
            {
                if (buffer != null)
                {
                    // The recorded copy is an object-move message for MainActorID with nothing
                    // masked: the position as raw floats and GameGloble.GameTime in place of the
                    // computed time field.
                    PktObjectMove packet2 = new PktObjectMove();
                    packet2.pktSize = (UInt16)Marshal.SizeOf(packet2);
                    packet2.pktType = 1124;
                    packet2.objID = GameGloble.MainActorID;
                    packet2.X = pos.x;
                    packet2.Y = pos.z;
                    packet2.targetX = (Int16)target.x;
                    packet2.targetY = (Int16)target.z;
                    packet2.GameTime = GameGloble.GameTime;
                    buffer = MyCommon.StructToBytesArray(packet2);
                    GameRecorder.Add(buffer);
                }
            }
            return true;
        }

        //发送追踪命令
        public void SendChaseTarget(Vector3 pos, int target)
        {
            // Unlike SendMovePacket, this does not check AlreadySync, and seed and cc are computed
            // before the lock is taken.
            byte[] buffer = null;
            UInt32 seed = (lastSyncKey ^ 0x2E);
            UInt16 cc = (UInt16)(EncryptKey & 0xFFFF);
            PktChaseTarget packet = new PktChaseTarget();
            lock (SyncTimeLocker)
            {
                packet.pktSize = (UInt16)Marshal.SizeOf(packet);
                packet.pktType = 1203;
                // Uses the same tenth-of-a-unit scaling and cc masking as the move packet; the
                // target is an actor ID and is sent unmasked.
                packet.X = (Int16)(((Int16)(pos.x * 10)) ^ cc);
                packet.Y = (Int16)(((Int16)(pos.z * 10)) ^ cc);
                packet.targetID = target;
                // The time comes straight from GameGloble.GameTime, masked with seed and
                // EncryptKey.
                packet.GameTime = (GameGloble.GameTime ^ seed ^ EncryptKey);
                buffer = MyCommon.StructToBytesArray(packet);
                tcpClient.Send(buffer);
            }

            if (GameRecorder.Recording)
            {
                if (buffer != null)
                {
                    PktObjectChaseTarget packet2 = new PktObjectChaseTarget();
                    packet2.pktSize = (UInt16)Marshal.SizeOf(packet2);
                    packet2.pktType = 1126;
                    packet2.objID = GameGloble.MainActorID;
                    // The recorded position is the raw coordinate truncated to Int16, without the
                    // factor of 10 used in the sent packet.
                    packet2.X = (Int16)pos.x;
                    packet2.Y = (Int16)pos.z;
                    packet2.targetID = target;
                    packet2.GameTime = GameGloble.GameTime;
                    buffer = MyCommon.StructToBytesArray(packet2);
                    GameRecorder.Add(buffer);
                }
            }
        }

        //发送攻击命令
        public void SendPlayerAttack(int target)
        {

            // Sends only the target ID, with no masking and no recording.
            PktAttack packet = new PktAttack();
            packet.pktSize = (UInt16)Marshal.SizeOf(packet);
            packet.pktType = 1208;
            packet.targetID = target;
            byte[] buffer = MyCommon.StructToBytesArray(packet);
            tcpClient.Send(buffer);
        }

        //发送释放技能命令
        public void SendDoSkill(int target, float x, float y, int targetX, int targetY, byte skillIndex)
        {
            PktDoSkill packet = new PktDoSkill();
            packet.pktSize = (UInt16)Marshal.SizeOf(packet);
            packet.pktType = 1212;

            // targetX and targetY are truncated to Int16 while x and y go out as floats; nothing
            // in this packet is masked or recorded.
            packet.targetX = (Int16)targetX;
            packet.targetY = (Int16)targetY;
            packet.targetID = target;
            packet.skillIndex = skillIndex;
            packet.X = x;
            packet.Y = y;

            byte[] buffer = MyCommon.StructToBytesArray(packet);
            tcpClient.Send(buffer);
        }

        

    }
}
