/*
 * Runs a one-at-a-time request and reply exchange over a serial port. Callers queue framed byte
 * arrays with AddQ. StartTransmission takes the next frame, and Send and SendRequest write it. A
 * 20 ms Windows Forms timer then drives WaitingForReply, which gathers reply bytes and uses
 * CommunicationsMode to decide when the reply is complete. Every outcome is reported through the
 * ComMessage event as a CommMessage code plus the reply and request bytes, and all exchange state
 * lives in the CurrentTransaction struct, which ResetTransaction returns to Idle. A good reply
 * chains straight into the next queued frame, so one StartTransmission call drains the queue,
 * while a failed reply is resent once and a second failure in a row halts with a message box.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using VelviRix.My;
using System;
using System.Collections;
using System.IO;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace VelviRix
{
    public partial class clsCommunications
    {
        /// <summary>
        /// Unlike CurrentTransaction.Request, this survives ResetTransaction; a zero first byte
        /// means there is nothing to resend.
        /// </summary>
        private byte[] TXbuffer;
        /// <summary>
        /// Holds the names from the latest FindComPorts scan; the ComPort setter accepts only names
        /// found here.
        /// </summary>
        private string[] ComPortList = new string[1];
        private CommunicationsMode pCommunicationsMode;
        private byte pTerminationChar;
        /// <summary>
        /// One shared one-byte array passed as the Rx or Tx argument when an event has nothing to
        /// carry, so handlers see a single zero byte rather than null; a handler that writes into
        /// it changes it for every later event.
        /// </summary>
        private byte[] pEmptyByte = { 0 };
        [AccessedThroughProperty("tmrCommunicationsMain")]
        private Timer _tmrCommunicationsMain;

        /// <summary>
        /// MessageType says what happened; RxMessage and TxMessage carry the reply and request
        /// bytes where the event has them, otherwise pEmptyByte.
        /// </summary>
        public delegate void ComMessageEventHandler(CommMessage MessageType, byte[] RxMessage, byte[] TxMessage);
        private ComMessageEventHandler ComMessageEvent;

        [AccessedThroughProperty("serialPort")]
        private SerialPort _serialPort;
        /// <summary>
        /// A mutable struct kept in a field and always changed in place through
        /// this.CurrentTransaction; copying it into a local and changing the copy would leave the
        /// live state untouched.
        /// </summary>
        private Comm_SerialTransaction CurrentTransaction;
        private int MasterState;
        private Queue SerialQ = new Queue();

        /// <summary>
        /// Assigning a timer moves the Tick subscription from the old instance to the new one, so
        /// only the current timer drives WaitingForReply.
        /// </summary>
        private System.Windows.Forms.Timer tmrCommunicationsMain
        {
            get
            {
                return _tmrCommunicationsMain;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {

                EventHandler eventHandler = tmrCommunicationsMain_Tick;
                if (_tmrCommunicationsMain != null)
                {
                    _tmrCommunicationsMain.Tick -= eventHandler;
                }

                _tmrCommunicationsMain = value;
                if (_tmrCommunicationsMain != null)
                {
                    _tmrCommunicationsMain.Tick += eventHandler;
                }
            }
        }

        public event ComMessageEventHandler ComMessage
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                ComMessageEvent = (ComMessageEventHandler)Delegate.Combine(ComMessageEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                ComMessageEvent = (ComMessageEventHandler)Delegate.Remove(ComMessageEvent, value);
            }
        }

        /// <summary>
        /// Assigning a new port moves the DataReceived subscription to it, so the handler never
        /// stays attached to a replaced port.
        /// </summary>
        public virtual SerialPort serialPort
        {
            get
            {
                return _serialPort;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                SerialDataReceivedEventHandler dataReceivedHandler = serialPort_DataReceived;
                if (_serialPort != null)
                {
                    _serialPort.DataReceived -= dataReceivedHandler;
                }

                _serialPort = value;
                if (_serialPort != null)
                {
                    _serialPort.DataReceived += dataReceivedHandler;
                }
            }
        }

        public enum CommState
        {
            Initial,
            Idle,
            SendRequest,
            WaitingForReply,
            Processing,
            ProcessingError
        }

        public enum CommMessage
        {
            GoodRead,
            GoodWrite,
            ErrorRead,
            ErrorWrite,
            ErrorPort,
            ErrorTimeout,
            ErrorBusy,
            ErrorCRC,
            ErrorHaltedCom,
            FinishedQueue
        }

        /// <summary>
        /// Holds per-exchange state plus counters. ResponseCounter counts milliseconds of silence
        /// in steps of the timer interval and is compared with ResponseTimeout. ErrorCounter counts
        /// failed replies in a row and, like SuccessCounter, survives ResetTransaction.
        /// </summary>
        private struct Comm_SerialTransaction
        {
            public CommState State;

            public long ErrorCounter;
            public long SuccessCounter;
            public long TransactionCounter;
            public long IdleCounter;
            public long TransactionCounter_Total;
            public long IdleCounter_Total;
            public int ResponseTimeout;
            public int ResponseCounter;
            public int TurnaroundTimeout;
            public int TurnaroundCounter;
            public int ErrorCode;
            public int DoRequest;
            public byte[] Request;
            public byte[] Reply;
            public bool bFirstReception;
            public bool bPortValid;
            public bool bIsErrorException;
            public Exception ErrorException;
        }

        /// <summary>
        /// Chooses how WaitingForReply recognises a complete reply; ReceiveLength also drops the
        /// framing bytes in AddQ(byte).
        /// </summary>
        public enum CommunicationsMode
        {
            Modbus,
            ControlCharacter,
            TimeOut,
            ReceiveLength,
            Pause
        }


        /// <summary>
        /// Sets the defaults: TimeOut mode, carriage return (13) as terminator and a 2000 ms
        /// response timeout, which the BaudRate setter replaces for its four known rates. The port
        /// is not opened here; openport opens it on the first SendRequest.
        /// </summary>
        public clsCommunications()
        {
            this.tmrCommunicationsMain = new Timer();
            this.serialPort = new SerialPort();
            this.CurrentTransaction = new Comm_SerialTransaction();
            this.SerialQ = new Queue();
            this.FindComPorts();
            this.tmrCommunicationsMain.Interval = 20;
            this.tmrCommunicationsMain.Enabled = false;
            this.CommunicationsModeProperty = CommunicationsMode.TimeOut;
            this.pTerminationChar = 13;
            try
            {
                // With a threshold of 1000 bytes, DataReceived fires only once that many bytes
                // wait unread; ordinary replies are read by WaitingForReply's timer polling
                // instead.
                this.serialPort.ReceivedBytesThreshold = 1000;
            }
            catch (NotImplementedException exception1)
            {
                // Mono's SerialPort has no threshold to set and never raises DataReceived.
                ProjectData.SetProjectError(exception1);
                ProjectData.ClearProjectError();
            }
            // The struct starts with State at its default, Initial, which Send refuses.
            // ResetTransaction moves it to Idle and gives Reply and Request the one-byte arrays
            // whose Length WaitingForReply reads.
            this.ResetTransaction();
            // Set after ResetTransaction, which leaves the timeouts alone. ResponseCounter rises
            // by 20 per tick, so 2000 means about 100 silent ticks.
            this.CurrentTransaction.ResponseTimeout = 2000;
            this.CurrentTransaction.TurnaroundTimeout = 50;

        }

        /// <summary>
        /// Orders port names so that five-character names follow all the others, each group in
        /// sorted order: COM10, COM2, COM1 sort to COM1, COM10, COM2 and end up as COM1, COM2,
        /// COM10.
        /// </summary>
        private void FindComPorts()
        {
            int FiveCharCount = 0;
            string[] tempPortList = new string[1];
            int ComPortCount = 0;
            string[] FiveCharPortList = new string[1];
            // Each scan builds the list afresh.
            this.ComPortList = new string[0];
            try
            {
                // With no ports this loop never runs and tempPortList keeps its one null slot.
                // Reading that slot's Length below then throws, which lands in the catch and its
                // message box, leaving ComPortList empty.
                for (int index = 0; index < MyProject.Computer.Ports.SerialPortNames.Count; index++)
                {
                    tempPortList = (string[])Utils.CopyArray(tempPortList, new string[index + 1]);
                    tempPortList[index] = MyProject.Computer.Ports.SerialPortNames[index];
                }

                Array.Sort(tempPortList);
                for (int index = 0; index <= tempPortList.GetUpperBound(0); index++)
                {
                    // Other names are appended to ComPortList as found; five-character names are
                    // held back and added at the end.
                    if (tempPortList[index].Length == 5)
                    {
                        FiveCharPortList = (string[])Utils.CopyArray(FiveCharPortList, new string[FiveCharCount + 1]);
                        FiveCharPortList[FiveCharCount] = tempPortList[index];
                        FiveCharCount = FiveCharCount + 1;
                    }
                    else
                    {
                        ComPortList = (string[])Utils.CopyArray(ComPortList, new string[ComPortCount + 1]);
                        ComPortList[ComPortCount] = tempPortList[index];
                        ComPortCount = ComPortCount + 1;
                    }
                }


                // FiveCharPortList starts as a one-slot array, so a null first slot means no
                // five-character names were found.
                if (FiveCharPortList[0] != null)
                {
                    for (int index = 0; index <= FiveCharPortList.GetUpperBound(0); index++)
                    {

                        // Grows by one each time, keeping earlier entries.
                        ComPortList = (string[])Utils.CopyArray(ComPortList, new string[ComPortList.Length + 1]);
                        ComPortList[ComPortList.Length - 1] = FiveCharPortList[index];
                    }
                }

            }
            catch (Exception exception1)
            {
                ProjectData.SetProjectError(exception1);
                Interaction.MsgBox("No Com Ports Found", MsgBoxStyle.Exclamation, null);
                ProjectData.ClearProjectError();
            }

        }

        public string ComPort
        {
            get
            {
                return this.serialPort.PortName;
            }
            set
            {
                // A name not found in the last scan is ignored without error. The port is closed
                // first because SerialPort refuses a new PortName while open; openport reopens it
                // at the next SendRequest.
                if (Array.IndexOf(this.ComPortList, value) >= 0)
                {
                    if (this.serialPort.IsOpen)
                    {
                        this.serialPort.Close();
                    }
                    this.serialPort.PortName = value;
                }
            }
        }


        /// <summary>
        /// Takes the rate as a string converted with Conversions.ToInteger, so a non-numeric value
        /// throws after the port has already been closed.
        /// </summary>
        public string BaudRate
        {
            get
            {
                return Conversions.ToString(this.serialPort.BaudRate);
            }
            set
            {
                if (this.serialPort.IsOpen)
                {
                    this.serialPort.Close();
                }
                this.serialPort.BaudRate = Conversions.ToInteger(value);

                // 9600 gets a 500 ms response timeout (25 ticks of 20 ms), and 19200, 57600 and
                // 115200 get 100 ms (5 ticks). Any other rate keeps whatever timeouts were set
                // before. Framing is forced to 8 data bits, no parity and one stop bit on every
                // set.
                if (this.serialPort.BaudRate == 9600)
                {
                    this.CurrentTransaction.ResponseTimeout = 500;
                    this.CurrentTransaction.TurnaroundTimeout = 50;
                }
                else if (this.serialPort.BaudRate == 19200)
                {
                    this.CurrentTransaction.ResponseTimeout = 100;
                    this.CurrentTransaction.TurnaroundTimeout = 50;
                }
                else if (this.serialPort.BaudRate == 57600)
                {
                    this.CurrentTransaction.ResponseTimeout = 100;
                    this.CurrentTransaction.TurnaroundTimeout = 50;
                }
                else if (this.serialPort.BaudRate == 115200)
                {
                    this.CurrentTransaction.ResponseTimeout = 100;
                    this.CurrentTransaction.TurnaroundTimeout = 50;
                }
                this.serialPort.Parity = Parity.None;
                this.serialPort.DataBits = 8;
                this.serialPort.StopBits = StopBits.One;
            }
        }

        public string[] GetComPortList
        {
            get
            {
                // Rescans on every read, which also refreshes the names the ComPort setter will
                // accept.
                this.FindComPorts();
                return this.ComPortList;
            }
        }

        /// <summary>
        /// Typed as object and converted with Conversions.ToInteger, so it takes an enum value, an
        /// int or a numeric string. An integer outside the enum is stored as it is and matches no
        /// case in WaitingForReply.
        /// </summary>
        public object CommunicationsModeProperty
        {
            get
            {
                return this.pCommunicationsMode;
            }
            set
            {
                this.pCommunicationsMode = (CommunicationsMode)Conversions.ToInteger(value);
            }
        }

        /// <summary>
        /// Stored as a byte, so the value must convert to 0–255. Only ControlCharacter mode reads
        /// it; AddQ always appends a literal 13 whatever this holds.
        /// </summary>
        public object TerminationCharacter
        {
            get
            {
                return this.pTerminationChar;
            }
            set
            {
                this.pTerminationChar = Conversions.ToByte(value);
            }
        }

        public object ReceivedBytesThreshold
        {
            get
            {
                return this.serialPort.ReceivedBytesThreshold;
            }
            set
            {
                this.serialPort.ReceivedBytesThreshold = Conversions.ToInteger(value);
            }
        }

        /// <summary>
        /// An already open port is left as it is and counts as success. On failure this method
        /// raises ErrorPort itself, so SendRequest only has to reset.
        /// </summary>
        public bool openport()
        {
            bool opened;
            try
            {
                if (!this.serialPort.IsOpen)
                {
                    this.serialPort.Open();
                }
                this.CurrentTransaction.bPortValid = true;
                opened = true;
            }
            catch (Exception exception1)
            {
                ProjectData.SetProjectError(exception1);
                var ComMessageEvent = this.ComMessageEvent;
                if ((ComMessageEvent != null))
                {
                    ComMessageEvent(CommMessage.ErrorPort, pEmptyByte, pEmptyByte);
                }
                this.CurrentTransaction.bPortValid = false;
                this.CurrentTransaction.bIsErrorException = true;
                opened = false;
                ProjectData.ClearProjectError();
            }
            return opened;
        }

        public void closeport()
        {
            if (serialPort.IsOpen)
                serialPort.Close();
        }

        /// <summary>
        /// Called once by the user and again by WaitingForReply after each good read. A zero first
        /// byte is taken as ReadQ's empty-queue sentinel. Every AddQ frame begins with 2 except
        /// AddQ(byte) in ReceiveLength mode, whose first byte is the command itself.
        /// </summary>
        public void StartTransmission()
        { 
            TXbuffer = ReadQ();
            if (TXbuffer[0] != 0)
            {
                this.Send(TXbuffer);
            }
            else
            {
                //Indicates that the write output queue is finished
                TXbuffer[0] = 0;
                ComMessageEventHandler ComMessageEvent = this.ComMessageEvent;
                if ((ComMessageEvent != null))
                {
                    ComMessageEvent(CommMessage.FinishedQueue, pEmptyByte, pEmptyByte);
                }
            }
        }

        /// <summary>
        /// Accepts a frame only while Idle and returns false otherwise, leaving the frame unsent.
        /// True means accepted, not delivered: a port or write failure inside SendRequest is
        /// reported as ErrorPort or ErrorWrite, and the transaction returns to Idle.
        /// </summary>
        public bool Send(byte[] bytes)
        {
            if (this.CurrentTransaction.State != CommState.Idle)
            {
                return false;
            }
            this.CurrentTransaction.State = CommState.SendRequest;
            // Kept for the one retry after a failed reply.
            this.TXbuffer = bytes;
            this.CurrentTransaction.Request = bytes;
            this.CurrentTransaction.DoRequest = 1;
            this.SendRequest();
            return true;
        }

        private void tmrCommunicationsMain_Tick(object sender, EventArgs e)
        {
            this.WaitingForReply();
        }

        public void SendRequest()
        {
            this.CurrentTransaction.TransactionCounter = 0L;
            if (!this.openport())
            {
                this.ResetTransaction();
            }
            else
            {
                try
                {
                    // Both buffers are emptied before writing, so leftover bytes from an earlier
                    // exchange cannot be taken for this reply.
                    this.serialPort.DiscardOutBuffer();
                    this.serialPort.DiscardInBuffer();
                    this.serialPort.Write(this.CurrentTransaction.Request, 0, this.CurrentTransaction.Request.Length);
                    ComMessageEventHandler ComMessageEvent = this.ComMessageEvent;
                    if ((ComMessageEvent != null))
                    {
                        ComMessageEvent(CommMessage.GoodWrite, pEmptyByte, this.CurrentTransaction.Request);
                    }
                    this.CurrentTransaction.DoRequest = 0;
                    // bFirstReception tells WaitingForReply to overwrite the placeholder Reply and
                    // to skip completion checks until a byte arrives. The timer is enabled only
                    // after a successful write, so polling never runs for an unsent frame.
                    this.CurrentTransaction.bFirstReception = true;
                    this.CurrentTransaction.State = CommState.WaitingForReply;
                    this.tmrCommunicationsMain.Enabled = true;
                }
                catch (Exception exception3)
                {
                    ProjectData.SetProjectError(exception3);
                    ComMessageEventHandler ComMessageEvent = this.ComMessageEvent;
                    if ((ComMessageEvent != null))
                    {
                        ComMessageEvent(CommMessage.ErrorWrite, pEmptyByte, this.CurrentTransaction.Request);
                    }
                    this.ResetTransaction();
                    ProjectData.ClearProjectError();
                    return;
                }
                // Reached only after a successful write, because the catch returns early.
                this.CurrentTransaction.ResponseCounter = 0;
                this.CurrentTransaction.TransactionCounter = this.CurrentTransaction.TransactionCounter + 1L;
            }

        }

        /// <summary>
        /// Polls once per timer tick. It appends any waiting bytes to Reply, then decides whether
        /// the exchange has succeeded, failed or is still pending. Because ResponseCounter resets
        /// whenever bytes arrive, the timeout measures silence since the last byte, not time since
        /// the request.
        /// </summary>
        public void WaitingForReply()
        {
            byte[] buffer;
            int bytesRead;
            int bytesToRead = 0;
            int offset = 0;
            try
            {
                // Any exception here leaves bytesToRead at 0, so the tick counts as silence.
                bytesToRead = this.serialPort.BytesToRead;
            }
            catch (Exception exception1)
            {
                ProjectData.SetProjectError(exception1);
                ProjectData.ClearProjectError();
            }
            if (bytesToRead > 0)
            {
                // One byte larger than needed; only the bytes read are copied, so the extra slot
                // is never used.
                buffer = new byte[bytesToRead + 1];
                bytesRead = this.serialPort.Read(buffer, 0, bytesToRead);
                // Reply starts as the one-byte placeholder from ResetTransaction, so the first
                // chunk is written at offset 0 over it and later chunks append. Chunks of 3 and
                // then 2 bytes give Reply lengths of 3 and then 5.
                offset = this.CurrentTransaction.Reply.Length;
                if (this.CurrentTransaction.bFirstReception)
                {
                    offset = 0;
                    this.CurrentTransaction.bFirstReception = false;
                }
                Array.Resize(ref this.CurrentTransaction.Reply, offset + bytesRead);
                Array.Copy(buffer, 0, this.CurrentTransaction.Reply, offset, bytesRead);
                this.CurrentTransaction.ResponseCounter = 0;
            }
            // Set before the mode checks, so a complete reply found on this same tick overrides it
            // with Processing.
            if (this.CurrentTransaction.ResponseTimeout <= this.CurrentTransaction.ResponseCounter)
            {
                this.CurrentTransaction.State = CommState.ProcessingError;
            }
            // Completion is judged only after at least one byte has arrived; before that, the
            // timeout above is the only way out.
            if (!this.CurrentTransaction.bFirstReception)
            {
                switch (this.pCommunicationsMode)
                {
                    // Nothing in these modes marks a reply complete, so their exchanges end
                    // through the timeout path and are reported as ErrorTimeout.
                    case CommunicationsMode.ReceiveLength:
                    case CommunicationsMode.Pause:
                        break;
                    case CommunicationsMode.Modbus:
                        // Succeeds on the first tick where modModbusCRC.CheckArrayForCRC accepts
                        // the whole reply gathered so far. If that never happens before the
                        // timeout, the error path below reports ErrorCRC.
                        if (modModbusCRC.CheckArrayForCRC(this.CurrentTransaction.Reply, this.CurrentTransaction.Reply.Length, 0))
                        {
                            this.CurrentTransaction.State = CommState.Processing;
                        }
                        break;
                    case CommunicationsMode.ControlCharacter:
                        // The terminator may appear anywhere in Reply, not only at its end.
                        if (Array.IndexOf(this.CurrentTransaction.Reply, this.pTerminationChar) >= 0)
                        {
                            this.CurrentTransaction.State = CommState.Processing;
                        }

                        break;
                    case CommunicationsMode.TimeOut:
                        // Silence after data means the reply is done, so this overrides the
                        // ProcessingError set above; with no data at all, the state stays
                        // ProcessingError.
                        if ((this.CurrentTransaction.ResponseTimeout <= this.CurrentTransaction.ResponseCounter))
                        {
                            this.CurrentTransaction.State = CommState.Processing;
                        }
                        break;
                    default:
                        break;
                }
            }
            ComMessageEventHandler ComMessageEvent;

            // On success the transaction is reset, the error count cleared and the next queued
            // frame sent at once. The state is therefore WaitingForReply or Idle by the
            // ProcessingError check below, so that block is skipped.
            if (this.CurrentTransaction.State == CommState.Processing)

            {
                ComMessageEvent = this.ComMessageEvent;
                if ((ComMessageEvent != null))
                {
                    ComMessageEvent(CommMessage.GoodRead, this.CurrentTransaction.Reply, this.CurrentTransaction.Request);
                }
                this.CurrentTransaction.SuccessCounter = this.CurrentTransaction.SuccessCounter + 1L;
                this.ResetTransaction();
                this.CurrentTransaction.ErrorCounter = 0L;
                this.StartTransmission();
            }




            if (this.CurrentTransaction.State == CommState.ProcessingError)
            {
                // ErrorCRC is reported only for Modbus with some bytes received. Every other
                // failure reports ErrorTimeout, including a ControlCharacter reply that lacks its
                // terminator.
                if ((this.pCommunicationsMode == CommunicationsMode.Modbus & !this.CurrentTransaction.bFirstReception))
                {
                    ComMessageEvent = this.ComMessageEvent;
                    if ((ComMessageEvent != null))
                    {
                        ComMessageEvent(CommMessage.ErrorCRC, this.CurrentTransaction.Reply, this.CurrentTransaction.Request);
                    }
                }
                else
                {
                    ComMessageEvent = this.ComMessageEvent;
                    if ((ComMessageEvent != null))
                    {
                        ComMessageEvent(CommMessage.ErrorTimeout, pEmptyByte, pEmptyByte);
                    }
                }
                this.CurrentTransaction.ErrorCounter = this.CurrentTransaction.ErrorCounter + 1L;
                this.ResetTransaction();
                // ErrorCounter is not cleared by ResetTransaction, so a second failure in a row
                // lands here: the first failure gives 1 and a resend, the second gives 2 and a
                // halt. The timer is already off and the rest of the queue stays in place until
                // StartTransmission or Send is called again.
                if ((this.CurrentTransaction.ErrorCounter > 1L))
                {

                    ComMessageEvent = this.ComMessageEvent;
                    if ((ComMessageEvent != null))
                    {
                        ComMessageEvent(CommMessage.ErrorHaltedCom, this.CurrentTransaction.Reply, pEmptyByte);
                    }

                    Interaction.MsgBox("Communications Timeout.  Please check com port settings and connections.", MsgBoxStyle.Critical, "Communication Error");
                    this.CurrentTransaction.ErrorCounter = 0L;
                }
                else if (TXbuffer[0] != 0)
                {
                    this.Send(TXbuffer);
                }


            }
            // Runs on every tick, even after a reset or a new Send earlier in this call. A freshly
            // started exchange therefore begins with ResponseCounter at one interval (20) rather
            // than 0.
            this.CurrentTransaction.ResponseCounter = this.CurrentTransaction.ResponseCounter + this.tmrCommunicationsMain.Interval;
            this.CurrentTransaction.TransactionCounter = this.CurrentTransaction.TransactionCounter + 1L;
        }

        /// <summary>
        /// Stops polling and returns to Idle with fresh one-byte Reply and Request arrays. It
        /// leaves ErrorCounter, SuccessCounter, the timeouts, the port and the queue untouched.
        /// </summary>
        private void ResetTransaction()
        {
            this.tmrCommunicationsMain.Enabled = false;
            this.CurrentTransaction.IdleCounter = 0L;
            this.CurrentTransaction.TransactionCounter = 0L;
            this.CurrentTransaction.ResponseCounter = 0;
            this.CurrentTransaction.TurnaroundCounter = 0;
            this.CurrentTransaction.DoRequest = 0;
            this.CurrentTransaction.Reply = new byte[1];
            this.CurrentTransaction.Request = new byte[1];
            this.CurrentTransaction.State = CommState.Idle;
        }

        public delegate void delegateDataRX(CommMessage RxMessageType, byte[] RxMessage);

        /// <summary>
        /// Fires on the port's own thread once ReceivedBytesThreshold bytes wait; what waits is
        /// handed to DataRX on the main window's thread.
        /// </summary>
        private void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Read may return fewer bytes than BytesToRead reported, and the resize trims the
            // array to what was actually read. Bytes taken here are no longer there for
            // WaitingForReply's polling.
            byte[] buffer = new byte[this.serialPort.BytesToRead];
            int num = this.serialPort.Read(buffer, 0, buffer.Length);
            Array.Resize(ref buffer, num);
            MyProject.Forms.frmMain.BeginInvoke(new delegateDataRX(this.DataRX), new object[] { CommMessage.GoodRead, buffer });
        }

        /// <summary>
        /// Raises ComMessage on the calling thread with the given type and bytes, and pEmptyByte as
        /// the request.
        /// </summary>
        public void DataRX(CommMessage RxMessageType, byte[] RxMessage)
        {
            ComMessageEventHandler ComMessageEvent = this.ComMessageEvent;
            if ((ComMessageEvent != null))
            {
                ComMessageEvent(RxMessageType, RxMessage, pEmptyByte);
            }
        }

        /// <summary>
        /// Returns the oldest queued frame, or a new one-byte array holding 0 when the queue is
        /// empty; StartTransmission relies on that zero as its end marker.
        /// </summary>
        public byte[] ReadQ()
        {
            byte[] buffer;
            buffer = new byte[1];
            buffer[0] = 0;
            if ((this.SerialQ.Count != 0))
            {
                buffer = (byte[])this.SerialQ.Dequeue();
            }
            return buffer;
        }

        public void ClearQueue()
        {
            SerialQ.Clear();
        }

        public bool IsQueueEmpty()
        {
            return SerialQ.Count == 0;
        }

        public int QueueContents()
        {
            return SerialQ.Count;
        }

        /// <summary>
        /// Frames the command as 2, Command, 13, so command 65 becomes {2, 65, 13}; in
        /// ReceiveLength mode the frame is the bare command byte. The mode is read at queuing time,
        /// not at sending time.
        /// </summary>
        public void AddQ(byte Command)
        {
            byte[] bytes;
            MemoryStream stream1 = new MemoryStream();
            try
            {

                if ((this.pCommunicationsMode != CommunicationsMode.ReceiveLength))
                {
                    stream1.WriteByte(2);
                }
                stream1.WriteByte(Command);

                if ((this.pCommunicationsMode != CommunicationsMode.ReceiveLength))
                {
                    stream1.WriteByte(13);
                }
                bytes = stream1.ToArray();
                this.SerialQ.Enqueue(bytes);
            }
            finally
            {
                stream1.Close();
            }
        }

        /// <summary>
        /// Frames as 2, Command, the UTF-8 bytes of Data, then 13, in every mode, so command 65
        /// with "BC" becomes {2, 65, 66, 67, 13}. A null Data throws before anything is queued.
        /// </summary>
        public void AddQ(byte Command, string Data)
        {
            byte[] buffer2;
            byte[] buffer1;
            MemoryStream stream1 = new MemoryStream();
            UTF8Encoding encoding1 = new UTF8Encoding();
            buffer2 = encoding1.GetBytes(Data);
            try
            {

                stream1.WriteByte(2);
                stream1.WriteByte(Command);

                stream1.Write(buffer2, 0, buffer2.Length);
                stream1.WriteByte(13);
                buffer1 = stream1.ToArray();
                this.SerialQ.Enqueue(buffer1);
            }
            finally
            {
                stream1.Close();
            }
        }

        /// <summary>
        /// Uses the same framing with raw bytes. ToArray builds a new array, so later changes to
        /// the caller's Data do not reach the queue; a null Data throws.
        /// </summary>
        public void AddQ(byte Command, byte[] Data)
        {
            byte[] buffer1;
            MemoryStream stream1 = new MemoryStream();
            try
            {
                stream1.WriteByte(2);
                stream1.WriteByte(Command);

                stream1.Write(Data, 0, Data.Length);
                stream1.WriteByte(13);
                buffer1 = stream1.ToArray();
                this.SerialQ.Enqueue(buffer1);
            }
            finally
            {
                stream1.Close();
            }
        }

        /// <summary>
        /// Frames text with no command byte, as 2, the UTF-8 bytes, then 13, so "AB" becomes {2,
        /// 65, 66, 13}.
        /// </summary>
        public void AddQ(string Data)
        {
            byte[] buffer2;
            byte[] buffer1;
            MemoryStream stream1 = new MemoryStream();
            UTF8Encoding encoding1 = new UTF8Encoding();

            buffer2 = encoding1.GetBytes(Data);
            try
            {

                stream1.WriteByte(2);

                stream1.Write(buffer2, 0, buffer2.Length);
                stream1.WriteByte(13);
                buffer1 = stream1.ToArray();
                this.SerialQ.Enqueue(buffer1);
            }
            finally
            {
                stream1.Close();
            }
        }
    }
}
