// Device stand-in: a plain GSM modem on a serial line for runs and tests, not a rebuilt modem.
// It answers the AT commands that RALBETOHelper sends (AT, AT+CMGF, AT+CMEE, AT+CSCA?, AT+CMGS,
// AT+CMGW, AT+CMSS, AT+CMGD) the way a GSM 07.05 text-mode modem does, keeps the messages
// written to its memory and lists the messages it has sent. It answers on one end of a
// pseudo-terminal pair (socat pty,raw,echo=0,link=/tmp/ttyEC pty,raw,echo=0,link=/tmp/ttyGSM);
// the configurator opens the other end as its port (under LD_PRELOAD of stubs/serial/modemlines.c,
// which gives the pseudo-terminal the modem lines Mono's SerialPort sets). A command line ends
// with CR or LF, because the configurator ends its commands with the system's NewLine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

namespace Stubs.Device
{
    public class GsmModem : IDisposable
    {
        /// <summary>The SMS service centre address that AT+CSCA? reports.</summary>
        public string ServiceCentre = "+15550000";
        /// <summary>The messages sent, as number and text, in order.</summary>
        public readonly List<KeyValuePair<string, string>> Sent = new List<KeyValuePair<string, string>>();
        /// <summary>The SIM's message memory: index and (number, text).</summary>
        public readonly Dictionary<int, KeyValuePair<string, string>> Memory = new Dictionary<int, KeyValuePair<string, string>>();
        public const int MemorySize = 20;

        private Stream line, output;
        private bool running, textMode;
        private int reference;

        public void Start(string linePath)
        {
            // Separate streams for reading and writing, as the gateway stand-in's serial side.
            line = new FileStream(linePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            output = new FileStream(linePath, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
            running = true;
            new Thread(loop) { IsBackground = true, Name = "GSM modem stand-in" }.Start();
        }

        public void Dispose()
        {
            running = false;
            try { if (line != null) line.Close(); } catch (Exception) { }
            try { if (output != null) output.Close(); } catch (Exception) { }
        }

        private void say(string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            output.Write(bytes, 0, bytes.Length);
            output.Flush();
        }

        private void result(string text)
        {
            say("\r\n" + text + "\r\n");
        }

        /// <summary>Reads up to end (a line end, or Ctrl+Z for a message body); null when ESC cancels.</summary>
        private string read(bool body)
        {
            var sb = new StringBuilder();
            while (true)
            {
                int b = line.ReadByte();
                if (b < 0) throw new EndOfStreamException();
                if (body && b == 26) return sb.ToString();
                if (body && b == 27) return null;
                if (!body && (b == '\r' || b == '\n'))
                {
                    if (sb.Length > 0) return sb.ToString();
                    continue;
                }
                sb.Append((char)b);
            }
        }

        /// <summary>The quoted number of a command's parameters ("+91..." as given).</summary>
        private static string number(string parameters)
        {
            int first = parameters.IndexOf('"'), last = parameters.LastIndexOf('"');
            return first >= 0 && last > first ? parameters.Substring(first + 1, last - first - 1) : parameters.Trim();
        }

        private void loop()
        {
            try
            {
                while (running)
                {
                    string command = read(false).Trim();
                    string upper = command.ToUpperInvariant();
                    if (!upper.StartsWith("AT")) continue;
                    string name = upper.Substring(2), parameters = "";
                    int eq = name.IndexOf('=');
                    if (eq >= 0)
                    {
                        parameters = command.Substring(2 + eq + 1);
                        name = name.Substring(0, eq + 1);
                    }
                    switch (name)
                    {
                        case "":
                            result("OK");
                            break;
                        case "+CMGF=":
                            textMode = parameters.Trim() == "1";
                            result("OK");
                            break;
                        case "+CMEE=":
                            result("OK");
                            break;
                        case "+CSCA?":
                            result("+CSCA: \"" + ServiceCentre + "\",145");
                            result("OK");
                            break;
                        case "+CMGS=":
                        case "+CMGW=":
                            {
                                if (!textMode) { result("+CMS ERROR: 304"); break; }
                                string to = number(parameters);
                                say("\r\n> ");
                                string text = read(true);
                                if (text == null) { result("OK"); break; }
                                if (name == "+CMGS=")
                                {
                                    lock (Sent) Sent.Add(new KeyValuePair<string, string>(to, text));
                                    result("+CMGS: " + (++reference % 256));
                                    result("OK");
                                    break;
                                }
                                int index = 1;
                                lock (Memory)
                                {
                                    while (Memory.ContainsKey(index)) index++;
                                    if (index <= MemorySize) Memory[index] = new KeyValuePair<string, string>(to, text);
                                }
                                if (index > MemorySize) { result("+CMS ERROR: 322"); break; }
                                result("+CMGW: " + index);
                                result("OK");
                                break;
                            }
                        case "+CMSS=":
                            {
                                string[] parts = parameters.Split(new[] { ',' }, 2);
                                int index;
                                KeyValuePair<string, string> stored;
                                bool found;
                                lock (Memory) found = int.TryParse(parts[0].Trim(), out index) && Memory.TryGetValue(index, out stored);
                                if (!found) { result("+CMS ERROR: 321"); break; }
                                lock (Memory) stored = Memory[index];
                                string to = parts.Length > 1 ? number(parts[1]) : stored.Key;
                                lock (Sent) Sent.Add(new KeyValuePair<string, string>(to, stored.Value));
                                result("+CMSS: " + (++reference % 256));
                                result("OK");
                                break;
                            }
                        case "+CMGD=":
                            {
                                int index;
                                if (!int.TryParse(parameters.Split(',')[0].Trim(), out index) || index < 1 || index > MemorySize)
                                {
                                    result("+CMS ERROR: 321");
                                    break;
                                }
                                lock (Memory) Memory.Remove(index);
                                result("OK");
                                break;
                            }
                        default:
                            result("ERROR");
                            break;
                    }
                }
            }
            catch (Exception) { }
        }
    }
}
