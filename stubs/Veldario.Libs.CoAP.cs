// Stand-in for the maker's CoAP library (Veldario.Libs.CoAP), which no registry serves.
// Own code written from its callers (coapWrapper, _1811coapWrapper): only the members they call.
// It sends and receives real CoAP messages over UDP, laid out as RFC 7252 gives them
// (4-byte header, token, delta-encoded options, 0xFF payload marker), with confirmable
// retransmission and the block options of RFC 7959. Timeouts are in seconds.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Veldario.Libs.CoAP.Exceptions;
using Veldario.Libs.CoAP.Message;

namespace Veldario.Libs.CoAP.Helpers
{
    public abstract class AbstractByteUtils
    {
        public static byte[] StringToByteUTF8(string value)
        {
            return value == null ? new byte[0] : Encoding.UTF8.GetBytes(value);
        }

        public static string ByteToStringUTF8(byte[] value)
        {
            return value == null ? string.Empty : Encoding.UTF8.GetString(value);
        }

        /// <summary>Unsigned integer as the fewest big-endian bytes (zero gives no bytes).</summary>
        public static byte[] ToMinimalBytes(uint value)
        {
            var bytes = new List<byte>();
            while (value != 0)
            {
                bytes.Insert(0, (byte)(value & 0xFF));
                value >>= 8;
            }
            return bytes.ToArray();
        }

        public static uint FromBytes(byte[] value)
        {
            uint result = 0;
            if (value != null)
                foreach (byte b in value)
                    result = (result << 8) | b;
            return result;
        }
    }
}

namespace Veldario.Libs.CoAP.Exceptions
{
    /// <summary>Raised through CoAPError when a confirmable message got no reply after all retries.</summary>
    public class UndeliveredException : Exception
    {
        public UndeliveredException(string message) : base(message) { }
    }
}

namespace Veldario.Libs.CoAP.Message
{
    using Veldario.Libs.CoAP.Helpers;

    public class CoAPMessageType
    {
        public const byte CON = 0;
        public const byte NON = 1;
        public const byte ACK = 2;
        public const byte RST = 3;

        public byte Value;

        public CoAPMessageType(byte value) { Value = value; }

        public override string ToString() { return Value.ToString(); }
    }

    public class CoAPMessageCode
    {
        public const byte EMPTY = 0;
        public const byte GET = 1;
        public const byte POST = 2;
        public const byte PUT = 3;
        public const byte DELETE = 4;
        public const byte CONTENT = 69;

        public byte Value;

        public CoAPMessageCode(byte value) { Value = value; }

        public override string ToString() { return (Value >> 5) + "." + (Value & 0x1F).ToString("00"); }
    }

    public class CoAPMessageID
    {
        public ushort Value;

        public CoAPMessageID(ushort value) { Value = value; }

        public override string ToString() { return Value.ToString(); }
    }

    public class CoAPToken
    {
        public byte[] Value = new byte[0];

        public CoAPToken() { }

        public CoAPToken(string value)
        {
            Value = Limit(AbstractByteUtils.StringToByteUTF8(value));
        }

        public CoAPToken(byte[] value)
        {
            Value = Limit(value ?? new byte[0]);
        }

        /// <summary>A token holds at most 8 bytes (RFC 7252, 5.3.1).</summary>
        internal static byte[] Limit(byte[] value)
        {
            if (value.Length <= 8) return value;
            var cut = new byte[8];
            Array.Copy(value, cut, 8);
            return cut;
        }

        public override string ToString() { return AbstractByteUtils.ByteToStringUTF8(Value); }
    }

    public class CoAPPayload
    {
        public byte[] Value;

        public CoAPPayload(byte[] value) { Value = value ?? new byte[0]; }

        public CoAPPayload(string value) { Value = AbstractByteUtils.StringToByteUTF8(value); }

        public override string ToString() { return AbstractByteUtils.ByteToStringUTF8(Value); }
    }

    /// <summary>Option numbers of RFC 7252 and RFC 7959 (the callers' spelling kept).</summary>
    public static class CoAPHeaderOptionType
    {
        public const ushort IfMatch = 1;
        public const ushort UriHost = 3;
        public const ushort ETag = 4;
        public const ushort IfNoneMatch = 5;
        public const ushort Obsrve = 6;
        public const ushort UriPort = 7;
        public const ushort LocationPath = 8;
        public const ushort UriPath = 11;
        public const ushort ContentFormat = 12;
        public const ushort MaxAge = 14;
        public const ushort UriQuery = 15;
        public const ushort Accept = 17;
        public const ushort LocationQuery = 20;
        public const ushort Block2 = 23;
        public const ushort Block1 = 27;
        public const ushort Size2 = 28;
        public const ushort ProxyUri = 35;
        public const ushort ProxyScheme = 39;
        public const ushort Size1 = 60;
    }

    public class CoAPHeaderOption
    {
        public ushort Number;
        public byte[] Value;

        public CoAPHeaderOption(ushort number, byte[] value)
        {
            Number = number;
            Value = value ?? new byte[0];
        }

        public int ValueSizeInBytes { get { return Value.Length; } }
    }

    public class CoAPHeaderOptions : List<CoAPHeaderOption>
    {
        public CoAPHeaderOption GetOption(ushort number)
        {
            return Find(o => o.Number == number);
        }

        public List<CoAPHeaderOption> GetOptions(ushort number)
        {
            return FindAll(o => o.Number == number);
        }

        public void RemoveOption(ushort number)
        {
            RemoveAll(o => o.Number == number);
        }

        /// <summary>Keeps the options in ascending number order, as the delta coding needs.</summary>
        public void AddOption(CoAPHeaderOption option)
        {
            int i = FindLastIndex(o => o.Number <= option.Number);
            Insert(i + 1, option);
        }
    }

    /// <summary>Block1/Block2 value: NUM &lt;&lt; 4 | M &lt;&lt; 3 | SZX, block size 2^(SZX+4).</summary>
    public class CoAPBlockOption
    {
        public uint SequenceNumber;
        public bool HasMoreBlocks;
        public byte SizeExponent;

        public CoAPBlockOption(uint seqNumber, bool hasMoreBlocks, byte sizeExponent)
        {
            SequenceNumber = seqNumber;
            HasMoreBlocks = hasMoreBlocks;
            SizeExponent = sizeExponent;
        }

        public CoAPBlockOption(byte[] value)
        {
            uint raw = AbstractByteUtils.FromBytes(value);
            SequenceNumber = raw >> 4;
            HasMoreBlocks = (raw & 0x08) != 0;
            SizeExponent = (byte)(raw & 0x07);
        }

        public int BlockSize { get { return 1 << (SizeExponent + 4); } }

        public byte[] ToBytes()
        {
            uint raw = (SequenceNumber << 4) | (HasMoreBlocks ? 0x08u : 0u) | (uint)(SizeExponent & 0x07);
            return AbstractByteUtils.ToMinimalBytes(raw);
        }
    }

    public abstract class AbstractCoAPMessage
    {
        public byte Version = 1;
        public CoAPMessageType MessageType;
        public CoAPMessageCode Code;
        public CoAPMessageID ID;
        public CoAPToken Token = new CoAPToken();
        public CoAPHeaderOptions Options = new CoAPHeaderOptions();
        public CoAPPayload Payload;
        /// <summary>Seconds to wait for the ACK of a confirmable message; 0 takes the channel's.</summary>
        public int Timeout;
        public int RetransmissionCount = 4;
        public IPEndPoint RemoteSender;

        protected AbstractCoAPMessage(byte type, byte code, ushort id)
        {
            MessageType = new CoAPMessageType(type);
            Code = new CoAPMessageCode(code);
            ID = new CoAPMessageID(id);
        }

        public void AddTokenValue(string value)
        {
            var add = AbstractByteUtils.StringToByteUTF8(value);
            var all = new byte[Token.Value.Length + add.Length];
            Array.Copy(Token.Value, all, Token.Value.Length);
            Array.Copy(add, 0, all, Token.Value.Length, add.Length);
            Token = new CoAPToken(all);
        }

        public void AddOption(ushort number, byte[] value)
        {
            Options.AddOption(new CoAPHeaderOption(number, value));
        }

        /// <summary>
        /// Takes a coap:// URL apart into Uri-Path and Uri-Query options; with checkHost the
        /// host and port of the URL are taken as the message's destination too.
        /// </summary>
        public void SetURL(string url, bool checkHost = true)
        {
            var uri = new Uri(url);
            if (uri.Scheme != "coap")
                throw new ArgumentException("Not a coap:// URL: " + url);
            Options.RemoveOption(CoAPHeaderOptionType.UriPath);
            Options.RemoveOption(CoAPHeaderOptionType.UriQuery);
            foreach (string seg in uri.AbsolutePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                AddOption(CoAPHeaderOptionType.UriPath, AbstractByteUtils.StringToByteUTF8(Uri.UnescapeDataString(seg)));
            if (uri.Query.Length > 1)
                foreach (string q in uri.Query.Substring(1).Split('&'))
                    if (q.Length > 0)
                        AddOption(CoAPHeaderOptionType.UriQuery, AbstractByteUtils.StringToByteUTF8(Uri.UnescapeDataString(q)));
            if (checkHost)
            {
                IPAddress addr;
                if (IPAddress.TryParse(uri.Host.Trim('[', ']'), out addr))
                    RemoteSender = new IPEndPoint(addr, uri.Port < 0 ? 5683 : uri.Port);
            }
        }

        /// <summary>The path of the Uri-Path options, e.g. "/FILE/Upload".</summary>
        public string GetPath()
        {
            var sb = new StringBuilder();
            foreach (var o in Options.GetOptions(CoAPHeaderOptionType.UriPath))
                sb.Append('/').Append(AbstractByteUtils.ByteToStringUTF8(o.Value));
            return sb.Length == 0 ? "/" : sb.ToString();
        }

        public void SetBlockOption(ushort number, CoAPBlockOption option)
        {
            Options.RemoveOption(number);
            AddOption(number, option.ToBytes());
        }

        public CoAPBlockOption GetBlockOption(ushort number)
        {
            var o = Options.GetOption(number);
            return o == null ? null : new CoAPBlockOption(o.Value);
        }

        public byte[] ToByteStream()
        {
            var data = new List<byte>();
            byte[] token = Token == null ? new byte[0] : Token.Value;
            data.Add((byte)((Version << 6) | ((MessageType.Value & 0x03) << 4) | token.Length));
            data.Add(Code.Value);
            data.Add((byte)(ID.Value >> 8));
            data.Add((byte)(ID.Value & 0xFF));
            data.AddRange(token);
            int last = 0;
            foreach (var o in Options)
            {
                int delta = o.Number - last;
                int len = o.Value.Length;
                int dn, ln;
                var ext = new List<byte>();
                dn = Nibble(delta, ext);
                var extLen = new List<byte>();
                ln = Nibble(len, extLen);
                data.Add((byte)((dn << 4) | ln));
                data.AddRange(ext);
                data.AddRange(extLen);
                data.AddRange(o.Value);
                last = o.Number;
            }
            if (Payload != null && Payload.Value.Length > 0)
            {
                data.Add(0xFF);
                data.AddRange(Payload.Value);
            }
            return data.ToArray();
        }

        private static int Nibble(int value, List<byte> ext)
        {
            if (value < 13) return value;
            if (value < 269) { ext.Add((byte)(value - 13)); return 13; }
            int v = value - 269;
            ext.Add((byte)(v >> 8));
            ext.Add((byte)(v & 0xFF));
            return 14;
        }

        /// <summary>Reads a datagram; returns a CoAPRequest for request codes, else a CoAPResponse.</summary>
        public static AbstractCoAPMessage FromByteStream(byte[] data)
        {
            if (data == null || data.Length < 4 || (data[0] >> 6) != 1)
                throw new FormatException("Not a CoAP message");
            byte type = (byte)((data[0] >> 4) & 0x03);
            int tkl = data[0] & 0x0F;
            byte code = data[1];
            ushort id = (ushort)((data[2] << 8) | data[3]);
            AbstractCoAPMessage msg = (code > 0 && code < 32)
                ? (AbstractCoAPMessage)new CoAPRequest(type, code, id)
                : new CoAPResponse(type, code, id);
            if (tkl > 8 || 4 + tkl > data.Length)
                throw new FormatException("Bad token length");
            var token = new byte[tkl];
            Array.Copy(data, 4, token, 0, tkl);
            msg.Token = new CoAPToken(token);
            int pos = 4 + tkl;
            int number = 0;
            while (pos < data.Length)
            {
                if (data[pos] == 0xFF)
                {
                    pos++;
                    var payload = new byte[data.Length - pos];
                    Array.Copy(data, pos, payload, 0, payload.Length);
                    msg.Payload = new CoAPPayload(payload);
                    break;
                }
                int dn = data[pos] >> 4, ln = data[pos] & 0x0F;
                pos++;
                int delta = ReadExt(dn, data, ref pos);
                int len = ReadExt(ln, data, ref pos);
                number += delta;
                if (pos + len > data.Length)
                    throw new FormatException("Option runs past the message");
                var value = new byte[len];
                Array.Copy(data, pos, value, 0, len);
                pos += len;
                msg.Options.Add(new CoAPHeaderOption((ushort)number, value));
            }
            return msg;
        }

        private static int ReadExt(int nibble, byte[] data, ref int pos)
        {
            if (nibble < 13) return nibble;
            if (nibble == 13) return data[pos++] + 13;
            if (nibble == 14) { int v = (data[pos] << 8) | data[pos + 1]; pos += 2; return v + 269; }
            throw new FormatException("Reserved option nibble");
        }
    }

    public class CoAPRequest : AbstractCoAPMessage
    {
        public CoAPRequest(byte type, byte code, ushort id) : base(type, code, id) { }
    }

    public class CoAPResponse : AbstractCoAPMessage
    {
        public CoAPResponse(byte type, byte code, ushort id) : base(type, code, id) { }
    }
}

namespace Veldario.Libs.CoAP.Channels
{
    public delegate void CoAPResponseReceivedHandler(CoAPResponse coapResp);
    public delegate void CoAPRequestReceivedHandler(CoAPRequest coapReq);
    public delegate void CoAPErrorHandler(Exception e, AbstractCoAPMessage associatedMsg);
    public delegate void CoAPRetransmissiondHandler(AbstractCoAPMessage associatedMsg);

    /// <summary>
    /// A client end point: one UDP socket to one server, a receive thread that raises the events,
    /// and a timer that resends confirmable messages until their ACK comes.
    /// </summary>
    public class CoAPClientChannel
    {
        public event CoAPResponseReceivedHandler CoAPResponseReceived;
        public event CoAPRequestReceivedHandler CoAPRequestReceived;
        public event CoAPErrorHandler CoAPError;
        public event CoAPRetransmissiondHandler CoAPReTransmission;

        /// <summary>Seconds to wait for an ACK when the message sets no Timeout of its own.</summary>
        public int AckTimeout = 2;

        private UdpClient _socket;
        private IPEndPoint _server;
        private Thread _receiver;
        private Timer _timer;
        private volatile bool _running;
        private int _nextID;
        private readonly object _lock = new object();
        private readonly Dictionary<ushort, Pending> _pending = new Dictionary<ushort, Pending>();

        private class Pending
        {
            internal AbstractCoAPMessage Message;
            internal byte[] Bytes;
            internal DateTime Due;
            internal int Left;
            internal int Timeout;
        }

        public void Initialize(string host, int port, bool isIPV6)
        {
            IPAddress addr;
            if (!IPAddress.TryParse(host, out addr))
                addr = Dns.GetHostAddresses(host)[0];
            _server = new IPEndPoint(addr, port);
            _socket = new UdpClient(isIPV6 ? AddressFamily.InterNetworkV6 : AddressFamily.InterNetwork);
            _running = true;
            _receiver = new Thread(ReceiveLoop) { IsBackground = true, Name = "CoAP receive" };
            _receiver.Start();
            _timer = new Timer(Tick, null, 100, 100);
        }

        public ushort GetNextMessageID()
        {
            return (ushort)Interlocked.Increment(ref _nextID);
        }

        public void Send(AbstractCoAPMessage msg)
        {
            if (_socket == null)
                throw new InvalidOperationException("Channel is not initialized");
            byte[] bytes = msg.ToByteStream();
            IPEndPoint to = msg.RemoteSender ?? _server;
            if (msg.MessageType.Value == CoAPMessageType.CON)
            {
                int timeout = msg.Timeout > 0 ? msg.Timeout : AckTimeout;
                lock (_lock)
                    _pending[msg.ID.Value] = new Pending
                    {
                        Message = msg, Bytes = bytes, Timeout = timeout,
                        Left = msg.RetransmissionCount, Due = DateTime.Now.AddSeconds(timeout)
                    };
            }
            _socket.Send(bytes, bytes.Length, to);
        }

        public void Shutdown()
        {
            _running = false;
            if (_timer != null) _timer.Dispose();
            if (_socket != null) _socket.Close();
            _socket = null;
            lock (_lock) _pending.Clear();
        }

        private void ReceiveLoop()
        {
            while (_running)
            {
                AbstractCoAPMessage msg;
                try
                {
                    var from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] data = _socket.Receive(ref from);
                    msg = AbstractCoAPMessage.FromByteStream(data);
                    msg.RemoteSender = from;
                }
                catch (FormatException)
                {
                    continue;
                }
                catch (Exception)
                {
                    if (!_running) return;
                    continue;
                }
                Dispatch(msg);
            }
        }

        private void Dispatch(AbstractCoAPMessage msg)
        {
            Pending acked = null;
            if (msg.MessageType.Value == CoAPMessageType.ACK || msg.MessageType.Value == CoAPMessageType.RST)
                lock (_lock)
                    if (_pending.TryGetValue(msg.ID.Value, out acked))
                        _pending.Remove(msg.ID.Value);
            try
            {
                if (msg.MessageType.Value == CoAPMessageType.RST)
                {
                    if (CoAPError != null)
                        CoAPError(new Exception("Message " + msg.ID + " was reset by the server"), acked != null ? acked.Message : msg);
                }
                else if (msg is CoAPRequest)
                {
                    if (CoAPRequestReceived != null) CoAPRequestReceived((CoAPRequest)msg);
                }
                else if (msg.Code.Value != CoAPMessageCode.EMPTY)
                {
                    if (CoAPResponseReceived != null) CoAPResponseReceived((CoAPResponse)msg);
                }
            }
            catch (Exception e)
            {
                if (CoAPError != null) CoAPError(e, msg);
            }
        }

        private void Tick(object state)
        {
            var resend = new List<Pending>();
            var failed = new List<Pending>();
            lock (_lock)
            {
                foreach (var p in new List<Pending>(_pending.Values))
                {
                    if (DateTime.Now < p.Due) continue;
                    if (p.Left <= 0)
                    {
                        _pending.Remove(p.Message.ID.Value);
                        failed.Add(p);
                    }
                    else
                    {
                        p.Left--;
                        p.Due = DateTime.Now.AddSeconds(p.Timeout);
                        resend.Add(p);
                    }
                }
            }
            foreach (var p in resend)
            {
                try
                {
                    var s = _socket;
                    if (s == null) return;
                    s.Send(p.Bytes, p.Bytes.Length, p.Message.RemoteSender ?? _server);
                    if (CoAPReTransmission != null) CoAPReTransmission(p.Message);
                }
                catch (Exception) { }
            }
            foreach (var p in failed)
                if (CoAPError != null)
                    CoAPError(new UndeliveredException("No reply from " + _server + " to message " + p.Message.ID), p.Message);
        }
    }
}
