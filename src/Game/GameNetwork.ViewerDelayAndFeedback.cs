using UnityEngine;
using System;
using System.Collections.Generic;
using Game;
using MyNetwork;
using GUIGlobal;
using Game.MessagePacket;
using GameUI;

namespace Game
{
    public partial class GameNetwork
    {
        #region Viewer stream

        // The stream so far, downloaded in one piece when the viewer joins: records as in a
        // segment, played like an act segment's.
        private void HandleViewCollect()
        {
            if (GameGloble.myView != null)
            {
                GameGloble.myView.AddViewActSeg(netMessage);
            }
        }
        #endregion

        #region Server delay test

        // @4 u32 test time in ms, @8 count, then per line a Delphi IP (16) and a u16 UDP port.
        private void HandleTestServerDelay()
        {
            UDPTest.UDPTestServer test = GameGloble.myUDPTest;
            test.Broken();
            test.KeepTime = (uint)netMessage.GetInt32(4) * 10000L;
            int count = netMessage.GetInt8(8);
            for (int i = 0; i < count; i++)
            {
                TestInfo info = new TestInfo();
                info.UDPIP = netMessage.GetDelphiString(9 + i * 19);
                info.UDPPort = (ushort)netMessage.GetInt16(26 + i * 19);
                test.ServerList.Add(info);
            }
            test.Start();
        }

        // Id 19998: count, then per line a Delphi IP (16), u16 port, u32 requests, u32 responses,
        // then the delay sum, max and min as i64 ticks.
        public void SendTestServerDelay(List<TestInfo> serverList)
        {
            PacketBuffer buffer = new PacketBuffer((UInt16)(6 + serverList.Count * 51));
            buffer.AddBytes(BitConverter.GetBytes((UInt16)(5 + serverList.Count * 51)));
            buffer.AddBytes(BitConverter.GetBytes((UInt16)19998));
            buffer.AddByte((byte)serverList.Count);
            foreach (TestInfo info in serverList)
            {
                buffer.AddDelphiString(info.UDPIP, 16);
                buffer.AddBytes(BitConverter.GetBytes(info.UDPPort));
                buffer.AddBytes(BitConverter.GetBytes(info.Request));
                buffer.AddBytes(BitConverter.GetBytes(info.Response));
                buffer.AddBytes(BitConverter.GetBytes(info.Delay));
                buffer.AddBytes(BitConverter.GetBytes(info.DelayMax));
                buffer.AddBytes(BitConverter.GetBytes(info.DelayMin));
            }
            tcpClient.Send(buffer);
        }
        #endregion

        #region Hall misc: feedback and feature switches

        // @4 result byte: 0 feedback received, else refused.
        private void HandleHallFeedback()
        {
            byte result = netMessage.GetInt8(GameCommon.commMsgSize);
            UIGlobal.GameShowmessageBarInfo(theMessageType.Notice, UIGlobal.GetMessageStr(result == 0 ? 3305 : 3306), null);
        }

        // @4 i32 mask: bit n is set while hall feature n is closed.
        private void HandleCloseFlag()
        {
            UIGlobal.HallCloseFlag = netMessage.GetInt32(GameCommon.commMsgSize);
            UIGlobal.UpdateHallCloseFlag();
        }
        #endregion
    }
}
