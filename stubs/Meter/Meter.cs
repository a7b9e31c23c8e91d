// Stand-in for the pressure-logging field meter (no meter exists here). It listens on
// 127.0.0.1, speaks shared/protocol.md and answers every command from its own state: clock,
// configuration, settings, a data log from simulated sensors, an event log and firmware.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MeterStandIn
{
    public class Meter : IDisposable
    {
        #region State

        public class Channel
        {
            public string Unit;
            public int DecDigits;
            public double Offset;
            /// <summary>
            /// Four rising limits, or null when the channel has none.
            /// </summary>
            public double[] Limits;
            public double Toler;
            public bool Alarm;
        }

        public class Event
        {
            public DateTime Time;
            public int Code;
            public long Old;
            public long New;
        }

        public class Record
        {
            public DateTime Time;
            public string[] Values;
        }

        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        const string RecordTime = "yyyy.MM.dd. HH:mm";
        const string ClockTime = "yyyy.MM.dd. HH:mm:ss";

        readonly object sync = new object();
        readonly TcpListener listener;
        readonly List<TcpClient> links = new List<TcpClient>();
        volatile bool stopping;

        public int Port { get; private set; }
        public string Eid { get; private set; }
        public string Dev { get; private set; }
        public string Version { get; private set; }
        public string Created { get; private set; }
        public DateTime Commissioned { get; private set; }
        public TimeSpan ClockOffset { get; private set; }
        public DateTime Clock { get { return DateTime.Now + ClockOffset; } }

        public int DataPeriod, SavePeriod, SaveData;
        public double[] Range;
        public Channel[] Channels;
        public bool Dst, Gsm, Roaming;
        public string[] Apn, Server;
        public int Cmin, Cmax, MaxErr;
        /// <summary>
        /// Server connection windows by id (1..8): time of day "HH:mm" and period in seconds.
        /// </summary>
        public SortedDictionary<int, KeyValuePair<string, int>> Windows;
        public readonly List<Event> Events = new List<Event>();
        public readonly List<Record> Records = new List<Record>();
        public int Connections;

        readonly DateTime gpsReadAt;

        /// <summary>
        /// Starts listening at once; port 0 takes a free port (see Port).
        /// </summary>
        public Meter(int port, string eid = "12345", string dev = "0150")
        {
            Eid = eid;
            Dev = dev;
            Version = "01.00.00";
            Created = "2024.01.15. 10:00";
            DateTime now = DateTime.Now;
            Commissioned = new DateTime(now.Year, now.Month, now.Day).AddDays(-7);
            gpsReadAt = now.AddMinutes(-30);
            Dst = true;
            Apn = new string[] { "internet", "", "" };
            Server = new string[] { "server.example", "8080" };
            Cmin = 60;
            Cmax = 1440;
            MaxErr = 3;
            FactorySettings();
            LogEvent(Commissioned, 0, 0, 1);

            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(AcceptLoop) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Configuration, limits, GSM and windows as they leave the factory; a firmware swap sets
        /// them back to these.
        /// </summary>
        void FactorySettings()
        {
            DataPeriod = 60;
            SavePeriod = 900;
            SaveData = 10;
            Range = new double[] { 10, 16 };
            Channels = new Channel[]
            {
                new Channel { Unit = "bar", DecDigits = 2 },
                new Channel { Unit = "bar", DecDigits = 2 },
                new Channel { Unit = "C", DecDigits = 1 }
            };
            Gsm = true;
            Windows = new SortedDictionary<int, KeyValuePair<string, int>>();
            Windows[1] = new KeyValuePair<string, int>("08:00", 86400);
        }

        void LogEvent(DateTime time, int code, long o, long n)
        {
            Events.Add(new Event { Time = time, Code = code, Old = o, New = n });
        }

        #endregion

        #region Link

        void AcceptLoop()
        {
            while (!stopping)
            {
                TcpClient link;
                try
                {
                    link = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                lock (links)
                    links.Add(link);
                new Thread(() => Serve(link)) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// Speaks first (the identity), then answers each "\r"-ended line with one reply.
        /// </summary>
        void Serve(TcpClient link)
        {
            try
            {
                NetworkStream stream = link.GetStream();
                string identity;
                lock (sync)
                    identity = Identity();
                Send(stream, identity);

                bool used = false;
                StringBuilder line = new StringBuilder();
                byte[] buffer = new byte[4096];
                int read;
                while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    foreach (char ch in Encoding.ASCII.GetString(buffer, 0, read))
                    {
                        if (ch != '\r')
                        {
                            line.Append(ch);
                            continue;
                        }
                        string cmd = line.ToString().Trim();
                        line.Clear();
                        if (cmd.Length == 0)
                            continue;
                        string reply;
                        lock (sync)
                        {
                            if (!used)
                            {
                                used = true;
                                Connections++;
                                LogEvent(Clock, 8, 0, 0);
                            }
                            reply = HandleLine(cmd);
                        }
                        Send(stream, reply);
                    }
                }
            }
            catch (Exception)
            {
                // The link went down; the meter waits for the next one.
            }
            finally
            {
                link.Close();
                lock (links)
                    links.Remove(link);
            }
        }

        static void Send(NetworkStream stream, string body)
        {
            int sum = 0;
            foreach (byte b in Encoding.ASCII.GetBytes(body))
                sum += b;
            byte[] frame = Encoding.ASCII.GetBytes(body + "<sum>" + (sum & 0xffff).ToString("x4") + "</sum>\r");
            stream.Write(frame, 0, frame.Length);
        }

        public void Dispose()
        {
            stopping = true;
            listener.Stop();
            lock (links)
            {
                foreach (TcpClient link in links)
                    link.Close();
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Handles every element of one command line in order and joins their replies.
        /// </summary>
        public string Handle(string line)
        {
            lock (sync)
                return HandleLine(line);
        }

        string HandleLine(string line)
        {
            StringBuilder reply = new StringBuilder();
            int pos = 0;
            while (pos < line.Length)
            {
                int close = line.IndexOf('>', pos);
                if (line[pos] != '<' || close < 0)
                    return reply.Append("<err>unknown</err>").ToString();
                string tag = line.Substring(pos + 1, close - pos - 1);
                int end = line.IndexOf("</" + tag + ">", close, StringComparison.Ordinal);
                if (end < 0)
                    return reply.Append("<err>unknown</err>").ToString();
                reply.Append(Element(tag, line.Substring(close + 1, end - close - 1)));
                pos = end + tag.Length + 3;
            }
            return reply.ToString();
        }

        string Element(string tag, string value)
        {
            int number;
            switch (tag)
            {
                case "eid":
                    if (value.Length >= 1 && value.Length <= 10 && value != Eid)
                    {
                        Eid = value;
                        LogEvent(Clock, 20, 0, 0);
                    }
                    return Identity();
                case "GetConfig":
                    return Config();
                case "SetConfig":
                    return "<SetConfig>" + SetConfig(value) + "</SetConfig>";
                case "GetData":
                    return Data(value);
                case "GetEvent":
                    return LogEvents();
                case "DelEvent":
                    Events.Clear();
                    return LogEvents();
                case "dst":
                    if (value == "0" || value == "1")
                        Dst = Flag(24, Dst, value == "1");
                    return "<dst>" + (Dst ? "1" : "0") + "</dst>";
                case "re":
                    if (value == "0" || value == "1")
                        Roaming = Flag(23, Roaming, value == "1");
                    return "<re>" + (Roaming ? "1" : "0") + "</re>";
                case "brlt":
                    return "<brlt>" + BatteryMonthsLeft() + "</brlt>";
                case "GetGSM":
                    return "<GSM>" + (Gsm ? "enable" : "disable") + "</GSM>";
                case "SetGSM":
                    if (value == "enable" || value == "disable")
                        Gsm = value == "enable";
                    return "<SetGSM>" + (Gsm ? "enable" : "disable") + "</SetGSM>";
                case "apn":
                    string[] apn = Quoted(value, 3);
                    if (apn != null)
                    {
                        Apn = apn;
                        LogEvent(Clock, 21, 0, 0);
                    }
                    return "<apn>" + string.Join(",", Apn.Select(a => "\"" + a + "\"")) + "</apn>";
                case "sid":
                    string[] sid = Quoted(value, 2);
                    if (sid != null && ushort.TryParse(sid[1], out ushort _))
                    {
                        Server = sid;
                        LogEvent(Clock, 22, 0, 0);
                    }
                    return "<sid>\"" + Server[0] + "\",\"" + Server[1] + "\"</sid>";
                case "cmin":
                    if (int.TryParse(value, out number) && number > 0)
                    {
                        LogEvent(Clock, 19, Cmin, number);
                        Cmin = number;
                    }
                    return "<cmin>" + Cmin + "</cmin>";
                case "cmax":
                    if (int.TryParse(value, out number) && number > 0)
                    {
                        LogEvent(Clock, 18, Cmax, number);
                        Cmax = number;
                    }
                    return "<cmax>" + Cmax + "</cmax>";
                case "GetMaxErr":
                    return "<MaxErr>" + MaxErr + "</MaxErr>";
                case "SetMaxErr":
                    if (int.TryParse(value, out number) && number > 0)
                        MaxErr = number;
                    return "<SetMaxErr>" + MaxErr + "</SetMaxErr>";
                case "csq":
                    return "<csq>" + SignalQuality() + "</csq>";
                case "wu":
                    return Wu(value);
                case "prg":
                    return Prg(value);
                default:
                    return "<err>unknown</err>";
            }
        }

        bool Flag(int code, bool old, bool now)
        {
            if (old != now)
                LogEvent(Clock, code, old ? 1 : 0, now ? 1 : 0);
            return now;
        }

        /// <summary>
        /// "a","b",... split into exactly count fields, else null.
        /// </summary>
        static string[] Quoted(string value, int count)
        {
            if (value.Length == 0)
                return null;
            string[] parts = value.Split(',').Select(p => p.Trim().Trim('"')).ToArray();
            return parts.Length == count ? parts : null;
        }

        static string Tag(string xml, string tag, ref int from)
        {
            int start = xml.IndexOf("<" + tag + ">", from, StringComparison.Ordinal);
            if (start < 0)
                return null;
            start += tag.Length + 2;
            int end = xml.IndexOf("</" + tag + ">", start, StringComparison.Ordinal);
            if (end < 0)
                return null;
            from = end + tag.Length + 3;
            return xml.Substring(start, end - start);
        }

        static string Tag(string xml, string tag)
        {
            int from = 0;
            return Tag(xml, tag, ref from);
        }

        static string Number(double value, int decimals)
        {
            return value.ToString("F" + decimals, Inv);
        }

        static string Number(double value)
        {
            return value.ToString("0.###", Inv);
        }

        static bool TryNumber(string s, out double value)
        {
            return double.TryParse(s, NumberStyles.Float, Inv, out value);
        }

        #endregion

        #region Identity, configuration

        string Identity()
        {
            string reply = "<eid>" + Eid + "</eid><dev>" + Dev + "</dev>";
            reply += "<gps><read_at>" + gpsReadAt.ToString("yyyy.MM.dd. HH:mm:ss", Inv) + "</read_at>"
                + "<N><deg>47</deg><min>29.8213</min></N><E><deg>19</deg><min>2.4410</min></E></gps>";
            return reply;
        }

        string Config()
        {
            StringBuilder sb = new StringBuilder("<Config><A>");
            sb.Append("<created>" + Created + "</created>");
            sb.Append("<rtc>" + Clock.ToString(ClockTime, Inv) + "</rtc>");
            sb.Append("<DataPeriod>" + DataPeriod + "</DataPeriod><SavePeriod>" + SavePeriod + "</SavePeriod>");
            sb.Append("<SaveData>" + SaveData + "</SaveData>");
            sb.Append("<Range1>" + Number(Range[0]) + "," + Number(Range[1]) + "</Range1>");
            for (int i = 0; i < Channels.Length; i++)
            {
                Channel c = Channels[i];
                sb.Append("<ana><ch>" + (i + 1) + "</ch><unit>" + c.Unit + "</unit><DecDigits>" + c.DecDigits + "</DecDigits>");
                sb.Append("<offset>" + Number(c.Offset, c.DecDigits) + "</offset>");
                if (c.Limits != null)
                {
                    sb.Append("<band><limits>" + string.Join(",", c.Limits.Select(l => Number(l))) + "</limits>");
                    sb.Append("<toler>" + Number(c.Toler) + "</toler><alarm>" + (c.Alarm ? "1" : "0") + "</alarm></band>");
                }
                sb.Append("</ana>");
            }
            sb.Append("</A><eid>" + Eid + "</eid></Config>");
            return sb.ToString();
        }

        /// <summary>
        /// Checks every element first; applies them only when all parse. Returns "ok" or the error.
        /// </summary>
        string SetConfig(string value)
        {
            string a = Tag(value, "A");
            if (a == null)
                return "<err>A</err>";

            List<Action> changes = new List<Action>();
            string s;
            int n;
            if ((s = Tag(a, "rtc")) != null)
            {
                DateTime rtc;
                if (!DateTime.TryParseExact(s, new string[] { "yyyy.MM.dd HH:mm:ss", ClockTime }, Inv, DateTimeStyles.None, out rtc))
                    return "<err>rtc</err>";
                changes.Add(() =>
                {
                    LogEvent(rtc, 9, UnixSeconds(Clock), UnixSeconds(rtc));
                    ClockOffset = rtc - DateTime.Now;
                });
            }
            if ((s = Tag(a, "DataPeriod")) != null)
            {
                if (!int.TryParse(s, out n) || n <= 0)
                    return "<err>DataPeriod</err>";
                int dataPeriod = n;
                changes.Add(() => DataPeriod = dataPeriod);
            }
            if ((s = Tag(a, "SavePeriod")) != null)
            {
                if (!int.TryParse(s, out n) || n <= 0)
                    return "<err>SavePeriod</err>";
                int savePeriod = n;
                changes.Add(() =>
                {
                    LogUpTo(Clock);
                    if (savePeriod != SavePeriod)
                        LogEvent(Clock, 10, SavePeriod, savePeriod);
                    SavePeriod = savePeriod;
                });
            }
            if ((s = Tag(a, "SaveData")) != null)
            {
                if (!int.TryParse(s, out n) || n <= 0)
                    return "<err>SaveData</err>";
                int saveData = n;
                changes.Add(() => SaveData = saveData);
            }
            if ((s = Tag(a, "Range1")) != null)
            {
                string[] parts = s.Split(',');
                double r0 = 0, r1 = 0;
                if (parts.Length != 2 || !TryNumber(parts[0], out r0) || !TryNumber(parts[1], out r1) || r0 <= 0 || r1 <= 0)
                    return "<err>Range1</err>";
                changes.Add(() => Range = new double[] { r0, r1 });
            }
            int from = 0;
            string ana;
            while ((ana = Tag(a, "ana", ref from)) != null)
            {
                string error = SetChannel(ana, changes);
                if (error != null)
                    return "<err>" + error + "</err>";
            }
            foreach (Action change in changes)
                change();
            return "ok";
        }

        string SetChannel(string ana, List<Action> changes)
        {
            int ch;
            if (!int.TryParse(Tag(ana, "ch"), out ch) || ch < 1 || ch > Channels.Length)
                return "ch";
            Channel c = Channels[ch - 1];
            string s;
            if ((s = Tag(ana, "unit")) != null)
            {
                if (s.Length == 0)
                    return "unit";
                string unit = s;
                changes.Add(() => c.Unit = unit);
            }
            if ((s = Tag(ana, "DecDigits")) != null)
            {
                int digits;
                if (!int.TryParse(s, out digits) || digits < 0 || digits > 3)
                    return "DecDigits";
                changes.Add(() => c.DecDigits = digits);
            }
            if ((s = Tag(ana, "offset")) != null)
            {
                double offset;
                if (!TryNumber(s, out offset))
                    return "offset";
                changes.Add(() => c.Offset = offset);
            }
            string band = Tag(ana, "band");
            if (band == null)
                return null;
            if (band.Contains("<del>"))
            {
                changes.Add(() =>
                {
                    if (c.Alarm)
                        LogEvent(Clock, 17, 1, 0);
                    c.Limits = null;
                    c.Toler = 0;
                    c.Alarm = false;
                });
                return null;
            }
            string[] parts = (Tag(band, "limits") ?? "").Split(',');
            double[] limits = new double[4];
            double toler;
            if (parts.Length != 4 || !TryNumber(Tag(band, "toler"), out toler))
                return "band";
            for (int i = 0; i < 4; i++)
            {
                if (!TryNumber(parts[i], out limits[i]))
                    return "limits";
            }
            bool alarm = Tag(band, "alarm") == "1";
            changes.Add(() =>
            {
                c.Limits = limits;
                c.Toler = toler;
                c.Alarm = alarm;
            });
            return null;
        }

        static long UnixSeconds(DateTime time)
        {
            return (long)(time - new DateTime(1970, 1, 1)).TotalSeconds;
        }

        /// <summary>
        /// Ten years of battery from commissioning, less the months gone and a month for every
        /// hundred connections.
        /// </summary>
        int BatteryMonthsLeft()
        {
            DateTime now = Clock;
            int months = (now.Year - Commissioned.Year) * 12 + now.Month - Commissioned.Month;
            return Math.Max(0, 120 - months - Connections / 100);
        }

        /// <summary>
        /// The simulated modem's signal quality, 0..31, drifting with the clock.
        /// </summary>
        int SignalQuality()
        {
            return Gsm ? 14 + (int)(Clock.Ticks / TimeSpan.TicksPerMinute % 9) : 0;
        }

        #endregion

        #region Data and events

        /// <summary>
        /// Logs one record on every SavePeriod step of the clock since the last one, from
        /// commissioning on.
        /// </summary>
        void LogUpTo(DateTime until)
        {
            long step = SavePeriod * TimeSpan.TicksPerSecond;
            DateTime last = Records.Count > 0 ? Records[Records.Count - 1].Time : Commissioned.AddTicks(-step);
            DateTime next = new DateTime((last.Ticks / step + 1) * step);
            for (; next <= until; next = next.AddTicks(step))
                Records.Add(new Record { Time = next, Values = Sample(next) });
        }

        /// <summary>
        /// The sensors at a moment: pressures swinging with the day within their ranges, the
        /// temperature around 15 C; a type 0140 meter has one pressure and a digital input.
        /// </summary>
        string[] Sample(DateTime t)
        {
            double day = 2 * Math.PI * t.TimeOfDay.TotalHours / 24;
            double p0 = Range[0] * (0.5 + 0.3 * Math.Sin(day)) + Channels[0].Offset;
            if (Dev == "0140")
                return new string[] { Number(p0, Channels[0].DecDigits), t.Hour % 2 == 0 ? "0" : "1" };
            double p1 = Range[1] * (0.4 + 0.2 * Math.Sin(day + 1)) + Channels[1].Offset;
            double temp = 15 + 8 * Math.Sin(day - 2) + Channels[2].Offset;
            return new string[] { Number(p0, Channels[0].DecDigits), Number(p1, Channels[1].DecDigits), Number(temp, Channels[2].DecDigits) };
        }

        string Data(string value)
        {
            LogUpTo(Clock);
            DateTime from = DateTime.MinValue, to = DateTime.MaxValue;
            if (Tag(value, "dt") != "*")
            {
                DateTime.TryParseExact(Tag(value, "dtFrom") ?? "", RecordTime, Inv, DateTimeStyles.None, out from);
                if (!DateTime.TryParseExact(Tag(value, "dtTo") ?? "", RecordTime, Inv, DateTimeStyles.None, out to))
                    to = DateTime.MaxValue;
            }
            string[] names = Dev == "0140" ? new string[] { "d0", "dig" } : new string[] { "d0", "d1", "d2" };
            StringBuilder sb = new StringBuilder("<Data>");
            foreach (Record r in Records)
            {
                if (r.Time < from || r.Time > to)
                    continue;
                sb.Append("<A><dt>" + r.Time.ToString(RecordTime, Inv) + "</dt>");
                for (int i = 0; i < names.Length; i++)
                    sb.Append("<" + names[i] + ">" + r.Values[i] + "</" + names[i] + ">");
                sb.Append("</A>");
            }
            return sb.Append("</Data>").ToString();
        }

        string LogEvents()
        {
            StringBuilder sb = new StringBuilder("<LogEvents>");
            foreach (Event e in Events)
            {
                sb.Append("<l><t>" + e.Time.ToString(ClockTime, Inv) + "</t><y>" + e.Code + "</y><o>" + e.Old.ToString("x")
                    + "</o><n>" + e.New.ToString("x") + "</n></l>");
            }
            return sb.Append("</LogEvents>").ToString();
        }

        #endregion

        #region Windows

        string Wu(string value)
        {
            int id;
            string del = Tag(value, "del");
            if (del != null)
            {
                if (int.TryParse(del, out id))
                    Windows.Remove(id);
            }
            else if (value.Contains("<t>"))
            {
                int from = 0;
                string t;
                while ((t = Tag(value, "t", ref from)) != null)
                {
                    int period;
                    DateTime time;
                    if (!int.TryParse(Tag(value, "p", ref from), out period) || period <= 0
                        || !DateTime.TryParseExact(t, "HH:mm", Inv, DateTimeStyles.None, out time))
                        break;
                    int free = Enumerable.Range(1, 8).FirstOrDefault(i => !Windows.ContainsKey(i));
                    if (free == 0)
                        break;
                    Windows[free] = new KeyValuePair<string, int>(t, period);
                }
            }
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<int, KeyValuePair<string, int>> w in Windows)
                sb.Append("<wu><id>" + w.Key + "</id><t>" + w.Value.Key + "</t><p>" + w.Value.Value + "</p></wu>");
            return sb.ToString();
        }

        #endregion

        #region Firmware

        class Segment
        {
            public int Start, End, Sum;
        }

        string imageDev, imageVer;
        List<Segment> segments;
        readonly Dictionary<int, byte> image = new Dictionary<int, byte>();
        int nextAddr;
        bool downloaded, paused;

        string Prg(string value)
        {
            switch (value)
            {
                case "stop":
                    paused = true;
                    return "<prg>stopped</prg>";
                case "continue":
                    if (segments == null || downloaded)
                        return "<prg>error</prg>";
                    paused = false;
                    return NextAddress();
                case "clear":
                    segments = null;
                    image.Clear();
                    downloaded = false;
                    return "<prg>cleared</prg>";
                case "":
                    return downloaded ? "<prg><dev>" + imageDev + "</dev><ver>" + imageVer + "</ver></prg>" : "<prg>empty</prg>";
                case "use":
                    if (!downloaded)
                    {
                        LogEvent(Clock, 32, 0, 0);
                        return "<prg>error</prg>";
                    }
                    Version = imageVer;
                    Created = Clock.ToString("yyyy.MM.dd. HH:mm", Inv);
                    FactorySettings();
                    LogEvent(Clock, 31, 0, 0);
                    return "<prg>FRAM OK</prg>";
            }
            if (value.Contains("<dev>"))
                return PrgHeader(value);
            if (value.Contains("<l>"))
                return PrgRead(value);
            if (value.Contains("<t>"))
                return PrgChunk(value);
            return "<prg>error</prg>";
        }

        string NextAddress()
        {
            return "<a>" + nextAddr.ToString("x") + "</a>";
        }

        static int Hex(string s)
        {
            return Convert.ToInt32(s, 16);
        }

        string PrgHeader(string value)
        {
            List<Segment> list = new List<Segment>();
            int from = 0;
            string s;
            try
            {
                while ((s = Tag(value, "s", ref from)) != null)
                    list.Add(new Segment { Start = Hex(Tag(s, "b")), End = Hex(Tag(s, "e")), Sum = Hex(Tag(s, "c")) });
            }
            catch (Exception)
            {
                return "<prg>error</prg>";
            }
            if (list.Count == 0 || Tag(value, "dev") != Dev || list.Any(g => g.End <= g.Start))
                return "<prg>error</prg>";
            segments = list;
            imageDev = Tag(value, "dev");
            imageVer = Tag(value, "ver");
            image.Clear();
            downloaded = false;
            paused = false;
            nextAddr = list[0].Start;
            return NextAddress();
        }

        string PrgChunk(string value)
        {
            if (segments == null || downloaded)
                return "<prg>error</prg>";
            byte[] bytes;
            int addr, sum;
            try
            {
                addr = Hex(Tag(value, "a"));
                sum = Hex(Tag(value, "c"));
                string hex = Tag(value, "t");
                bytes = Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(2 * i, 2), 16)).ToArray();
            }
            catch (Exception)
            {
                return NextAddress();
            }
            Segment seg = segments.FirstOrDefault(g => g.Start <= addr && addr < g.End);
            if (paused || addr != nextAddr || seg == null || addr + bytes.Length > seg.End || ((bytes.Sum(b => b) & 0xffff) != sum))
                return NextAddress();

            for (int i = 0; i < bytes.Length; i++)
                image[addr + i] = bytes[i];
            nextAddr = addr + bytes.Length;
            if (nextAddr < seg.End)
                return NextAddress();

            int idx = segments.IndexOf(seg);
            if (idx + 1 < segments.Count)
            {
                nextAddr = segments[idx + 1].Start;
                return NextAddress();
            }
            downloaded = segments.All(g => (ImageSum(g.Start, g.End - g.Start) & 0xffff) == g.Sum);
            if (!downloaded)
            {
                segments = null;
                return "<prg>error</prg>";
            }
            return "<prg>downloaded</prg>";
        }

        int ImageSum(int start, int length)
        {
            int sum = 0;
            for (int a = start; a < start + length; a++)
                sum += image.ContainsKey(a) ? image[a] : 0xff;
            return sum;
        }

        string PrgRead(string value)
        {
            if (!downloaded)
                return "<prg>empty</prg>";
            int addr, length;
            try
            {
                addr = Hex(Tag(value, "a"));
                length = Hex(Tag(value, "l"));
            }
            catch (Exception)
            {
                return "<prg>error</prg>";
            }
            StringBuilder hex = new StringBuilder();
            for (int a = addr; a < addr + length; a++)
                hex.Append((image.ContainsKey(a) ? image[a] : (byte)0xff).ToString("X2"));
            return "<prg><c>" + (ImageSum(addr, length) & 0xffff).ToString("x") + "</c><t>" + hex + "</t></prg>";
        }

        #endregion
    }
}
