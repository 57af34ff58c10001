using System;
using System.Reflection;
using System.Windows.Forms;
using Fennovel.BP.SmartBattery;
using Fennovel.BP.SmartBattery.GUI;
using LibUsbDotNet.StandIn;
using Xunit;

namespace SmartBattery.Tests
{
    /// <summary>
    /// The Advanced Comm page (Form_PRO_SH366003), driven through its own button handlers.
    /// </summary>
    public class AdvancedCommPageTests
    {
        readonly Form_PRO_BQ40z50 page;

        public AdvancedCommPageTests()
        {
            TestStart.Start();
            page = Form_PRO_BQ40z50.GetSelectForm(0);
        }

        T Control<T>(string name) => (T)typeof(Form_PRO_BQ40z50).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
        void Type(string textBox, string text) => Control<TextBox>(textBox).Text = text;
        string Text(string textBox) => Control<TextBox>(textBox).Text;

        void Call(string handler) => typeof(Form_PRO_BQ40z50).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null, EventArgs.Empty });

        /// <summary>Clicks a button through its handler and waits for the result label the handler sets.</summary>
        string Click(string handler, string resultLabel = "labelResult")
        {
            var label = Control<Label>(resultLabel);
            label.Text = "";
            Call(handler);
            Assert.True(TestStart.WaitFor(() => { Application.DoEvents(); return label.Text != ""; }));
            return label.Text;
        }

        [Fact]
        public void ReadWord_ShowsTheRegisterValue()
        {
            TestStart.Gauge.SetWord(0x70, 0xBEEF);
            Type("textBox_ReadWORD_CMD", "0x70");
            Assert.Equal("Read WORD Success", Click("button_WORD_Read_Click"));
            Assert.Equal("0xBEEF", Text("textBox_ReadWORD_Data"));
        }

        [Fact]
        public void WriteWord_ReachesTheRegister()
        {
            Type("textBox_ReadWORD_CMD", "72");
            Type("textBox_ReadWORD_Data", "1357");
            Assert.Equal("Write WORD Success", Click("button_WORD_Write_Click"));
            Assert.Equal(0x1357, TestStart.Gauge.GetWord(0x72));
        }

        [Fact]
        public void CommandNotHex_IsRefused()
        {
            Type("textBox_ReadWORD_CMD", "zz");
            Assert.Equal("Read WORD CMD input wrong!", Click("button_WORD_Read_Click"));
            Assert.Equal(Configure.Color.Error, Control<TextBox>("textBox_ReadWORD_CMD").BackColor);
        }

        [Fact]
        public void ReadBuffer_ShowsTheRegisterBytes()
        {
            TestStart.Gauge.SetWord(0x74, 0x2211);
            TestStart.Gauge.SetRegister(0x76, 0x33);
            Type("textBox_ReadBuffer_CMD", "74");
            Type("textBox_ReadBuffer_Len", "3");
            Assert.Equal("Read Buffer Success", Click("button_Buffer_Read_Click"));
            Assert.Equal("11 22 33 ", Text("textBox_ReadBuffer_Buf"));
        }

        [Fact]
        public void WriteBuffer_ReachesTheRegisters()
        {
            Type("textBox_WriteBuffer_CMD", "78");
            Type("textBox_WriteBuffer_Len", "3");
            Type("textBox_WriteBuffer_Buf", "A1 B2 C3");
            Assert.Equal("Write Buffer Success", Click("button_Buffer_Write_Click"));
            Assert.Equal(new byte[] { 0xA1, 0xB2, 0xC3 }, new[] { TestStart.Gauge.GetRegister(0x78), TestStart.Gauge.GetRegister(0x79), TestStart.Gauge.GetRegister(0x7A) });
        }

        [Fact]
        public void ReadBlock_ShowsTheSubCommandAnswer()
        {
            TestStart.Gauge.SetWord(SH366003Gauge.CmdVoltage, 3700);
            Type("textBox_ReadBlock_CMD", "0056");
            Type("textBox_ReadBlock_Len", "8");
            Assert.Equal("Read Buffer Success", Click("button_ReadBlock_Click"));
            Assert.Equal("74 0E 00 00 74 0E 74 0E ", Text("textBox_ReadBlock_Buf"));
        }

        [Fact]
        public void WriteBlock_ReachesTheRegisters()
        {
            Type("textBox_WriteBlock_CMD", "7C");
            Type("textBox_WriteBlock_Len", "2");
            Type("textBox_WriteBlock_Buf", "5A A5");
            Assert.Equal("Write Buffer Success", Click("button_WriteBlock_Click"));
            Assert.Equal(0xA55A, TestStart.Gauge.GetWord(0x7C));
        }

        [Fact]
        public void Authentication_PassesWithTheGaugeKey_FailsWithAnother()
        {
            Assert.Equal(SH366003Gauge.ParseKey(Text("textBox_SHA1_Key")), TestStart.Gauge.AuthenticationKey);
            Call("button_SHA1_Generate_Click");
            Assert.Equal("SHA-1 Success!", Click("button_SHA1_Authen_Click", "labelResult_SHA1"));

            string key = Text("textBox_SHA1_Key");
            try
            {
                Type("textBox_SHA1_Key", "00112233445566778899AABBCCDDEEFF");
                Assert.Equal("SHA-1 Fail!", Click("button_SHA1_Authen_Click", "labelResult_SHA1"));
            }
            finally
            {
                Type("textBox_SHA1_Key", key);
            }
        }
    }
}
