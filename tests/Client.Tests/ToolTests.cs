/*
 * Exercises client tools in isolation: config loading, bag and skill slot mapping, packet buffer
 * layout and its reversible scrambles, marker-based file editing, JSON helpers and the language
 * popup. Tests that touch the engine first call TestData.StartEngine. Static state such as
 * Localization.language is set back at the end so later tests see the default.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Game;
using GameUI;
using MyNetwork;
using UnityEditor.XCodeEditor;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
    public class ToolTests
    {
        [Fact]
        public void ConfigLoadsItsRowsInOrderThenFinishes()
        {
            TestData.StartEngine();
            bool finished = false;
            // The callback has already run when LoadFromFile returns, so finished can be checked
            // at once with no frame pumping.
            MyConfig.LoadFromFile("config.csv", () => finished = true);

            Assert.True(finished);
            Assert.Equal("127.0.0.1", MyConfig.Info.ServerHost);
            Assert.Equal(6661, MyConfig.Info.ServerPort);
            Assert.Equal(60f, MyConfig.Info.CameraRot.x);
            // MnaPort is expected to match ServerPort, 6661 here.
            Assert.Equal(MyConfig.Info.ServerPort, MyConfig.Info.MnaPort);
            Assert.Equal("http://127.0.0.1/", MyConfig.Info.SupportURL);
        }

        [Fact]
        public void BagAndSkillSlotsMapBothWays()
        {
            // Skill slot 8 and bag slot 7 map to each other. Slots outside the shared range, such
            // as skill 6 or bag 5, give -1.
            Assert.Equal(7, UIGloble.GetBagIndexBySkillIndex(8));
            Assert.Equal(8, UIGloble.GetSkillIndexByBagIndex(7));
            Assert.Equal(-1, UIGloble.GetBagIndexBySkillIndex(6));
            Assert.Equal(-1, UIGloble.GetSkillIndexByBagIndex(5));
        }

        [Fact]
        public void PacketBufferWritesAndReadsBack()
        {
            PacketBuffer buffer = new PacketBuffer(64);
            // The short fills offsets 0–1 and the ushort fills 2–3, which msgSize and msgID read
            // back. The int fills 4–7.
            buffer.AddBytes(BitConverter.GetBytes((short)20));
            buffer.AddBytes(BitConverter.GetBytes((ushort)21));
            buffer.AddBytes(BitConverter.GetBytes(123456));
            // The read offsets imply each Delphi string takes one byte more than its size: 8+6
            // gives 14, and 14+20 gives 34 for the plain string.
            buffer.AddDelphiString("abc", 5);
            buffer.AddDelphiStringByUTF8("名字", 19);
            buffer.AddString("xy");

            Assert.Equal(20, buffer.msgSize());
            Assert.Equal(21, buffer.msgID());
            Assert.Equal(123456, buffer.GetInt32(4));
            Assert.Equal("abc", buffer.GetDelphiString(8));
            Assert.Equal("名字", buffer.GetDelphiStringByUTF8(14));
            Assert.Equal("xy", buffer.GetString(34, 2));
        }

        [Fact]
        public void EncryptAndXorUndoThemselves()
        {
            PacketBuffer buffer = new PacketBuffer(64);
            byte[] message = { 12, 0, 21, 0, 1, 2, 3, 4, 5, 6, 7, 8 };
            buffer.AddBytes(message);

            // Running DoMyEncrypt twice with the same key must restore the bytes, so it is its own
            // inverse.
            buffer.DoMyEncrypt(0x12345678);
            Assert.NotEqual(message, buffer.GetBytes(0, 12));
            buffer.DoMyEncrypt(0x12345678);
            Assert.Equal(message, buffer.GetBytes(0, 12));

            buffer.XORMessage();
            // The byte 1 at offset 4 comes back as 0xFE, which is 1 with every bit flipped.
            Assert.Equal(0xFE, buffer.GetInt8(4));
            buffer.XORMessage();
            Assert.Equal(message, buffer.GetBytes(0, 12));
        }

        [Fact]
        public void XClassWritesBelowAndReplacesAMarker()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "first\n// MARK\nlast\n");
            // Each edit is on disk at once, since the file is read back while the XClass is still
            // open.
            using (XClass file = new XClass(path))
            {
                file.WriteBelow("// MARK", "inserted");
                // WriteBelow puts the text on the line after the marker, followed by an empty
                // line.
                Assert.Equal("first\n// MARK\ninserted\n\nlast\n", File.ReadAllText(path));

                file.Replace("// MARK", "// DONE");
                Assert.Equal("first\n// DONE\ninserted\n\nlast\n", File.ReadAllText(path));

                // A marker that is not there leaves the file as it was.
                file.WriteBelow("// NONE", "lost");
                file.Replace("// NONE", "lost");
                Assert.Equal("first\n// DONE\ninserted\n\nlast\n", File.ReadAllText(path));
            }
            File.Delete(path);
        }

        [Fact]
        public void MiniJsonExtensionsEncodeAndDecode()
        {
            Hashtable table = new Hashtable();
            table["status"] = 1;
            table["res"] = "ok";
            Hashtable back = table.toJson().hashtableFromJson();
            Assert.Equal("ok", back["res"]);
            // Convert.ToInt32 is used because the decoded number need not be a boxed int.
            Assert.Equal(1, Convert.ToInt32(back["status"]));

            Dictionary<string, string> pairs = new Dictionary<string, string>();
            pairs["a"] = "b";
            Assert.Equal("b", pairs.toJson().hashtableFromJson()["a"]);

            ArrayList list = "[1,\"two\"]".arrayListFromJson();
            Assert.Equal("two", list[1]);
            // A top level of another kind gives null.
            Assert.Null("[1]".hashtableFromJson());
            Assert.Null("{\"a\":1}".arrayListFromJson());
        }

        [Fact]
        public void LanguageSelectionSwitchesTheLanguageOnceStarted()
        {
            TestData.StartEngine();
            Localization.language = "English";
            GameObject gameObject = new GameObject("Language");
            gameObject.AddComponent<LanguageSelection>();
            // AddComponent<LanguageSelection> brings a UIPopupList with it, so GetComponent finds
            // one.
            UIPopupList list = gameObject.GetComponent<UIPopupList>();

            Assert.Equal(Localization.knownLanguages, list.items.ToArray());
            Assert.Equal("English", list.value);

            // Before Start nothing listens to the list.
            list.value = "Chinese";
            Assert.Equal("English", Localization.language);

            // One frame runs Start, which hooks the list. English is set before Chinese so the
            // value really changes, because the list already held Chinese.
            Engine.Frame(0.02f);
            list.value = "English";
            list.value = "Chinese";
            Assert.Equal("Chinese", Localization.language);
            // The language is static, so it is put back for the other tests.
            Localization.language = "English";
        }
    }
}
