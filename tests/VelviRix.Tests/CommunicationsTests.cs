/*
 * Checks clsCommunications on its own: how AddQ frames each kind of request, what ReadQ gives on
 * an empty queue, that a send with no good reply is sent once more and then halts, and the Modbus
 * CRC check. Only the retry test needs the window thread and the serial port.
 */
using System.Collections.Generic;
using System.Text;
using Xunit;

namespace VelviRix.Tests
{
    [Collection("Window")]
    public class CommunicationsTests
    {
        /// <summary>
        /// ReadQ takes the next frame off the queue; here it is read as ASCII text.
        /// </summary>
        private static string Next(clsCommunications comm)
        {
            return Encoding.ASCII.GetString(comm.ReadQ());
        }

        [Fact]
        public void EachAddQFormQueuesItsFrame()
        {
            clsCommunications comm = new clsCommunications();
            comm.AddQ(clsCommand.Version);
            comm.AddQ(clsCommand.Test, "120");
            comm.AddQ(clsCommand.LoadSetupData, new byte[] { 65, 66 });
            comm.AddQ("XY");
            // Frames leave in the order queued, each STX, command, payload and CR; the byte
            // payload is copied as it is.
            Assert.Equal("\u0002V\r", Next(comm));
            Assert.Equal("\u0002T120\r", Next(comm));
            Assert.Equal("\u0002LAB\r", Next(comm));
            Assert.Equal("\u0002XY\r", Next(comm));
            // With the queue empty ReadQ gives a single zero byte.
            Assert.Equal(new byte[] { 0 }, comm.ReadQ());
        }

        [Fact]
        public void AFailedSendIsRetriedOnceWithTheSameFrameThenHalts()
        {
            Ui.Run(() =>
            {
                frmMain window = Ui.Window();
                Ui.Idle(window);
                // The window's monitor stays off the line while this caller uses it.
                window.btnCloseComPort.PerformClick();
                clsCommunications comm = new clsCommunications();
                Assert.Contains(Ui.DevicePort, comm.GetComPortList);
                comm.ComPort = Ui.DevicePort;
                // The stand-in's text replies never pass a Modbus CRC.
                comm.CommunicationsModeProperty = clsCommunications.CommunicationsMode.Modbus;
                List<string> sent = new List<string>();
                bool halted = false;
                comm.ComMessage += (type, rx, tx) =>
                {
                    if (type == clsCommunications.CommMessage.GoodWrite)
                    {
                        sent.Add(Encoding.ASCII.GetString(tx));
                    }
                    // halted stays true once set, so the pump below ends after the first halt.
                    halted |= type == clsCommunications.CommMessage.ErrorHaltedCom;
                };
                using (Ui.DismissMessageBox())
                {
                    // Send returns true once the frame is written; the retry and the halt follow
                    // as events that Pump lets run.
                    Assert.True(comm.Send(Encoding.ASCII.GetBytes("\u0002V\r")));
                    Ui.Pump(() => halted);
                }
                comm.closeport();
                // Two identical GoodWrite frames: the first try and its one retry, and no third.
                Assert.Equal(new[] { "\u0002V\r", "\u0002V\r" }, sent);
            });
        }

        [Fact]
        public void ReceiveLengthModeQueuesTheBareCommand()
        {
            clsCommunications comm = new clsCommunications();
            comm.CommunicationsModeProperty = clsCommunications.CommunicationsMode.ReceiveLength;
            comm.AddQ(clsCommand.Monitor);
            // In this mode the frame has neither STX nor CR.
            Assert.Equal(new byte[] { clsCommand.Monitor }, comm.ReadQ());
        }

        [Fact]
        public void ModbusCrcPassesAGoodFrameAndFailsAChangedByte()
        {
            byte[] frame = { 0x01, 0x03, 0x00, 0x00, 0x00, 0x0A, 0xC5, 0xCD };
            Assert.True(modModbusCRC.CheckArrayForCRC(frame, frame.Length, 0));
            // Changing any one byte makes the check fail.
            frame[3] = 0x01;
            Assert.False(modModbusCRC.CheckArrayForCRC(frame, frame.Length, 0));
        }
    }
}
