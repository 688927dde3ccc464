// Stand-in for ExportTestHelper, the logger maker's native report writer: collects the report fields, then writes a PDF (PDFsharp) or an XLS/CSV/TXT file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace Meltetix.API
{
    public static class ExportTestHelper
    {
        private class Channel
        {
            public int[] Data = new int[0];
            public byte[] AlarmSta = new byte[2], AlarmType = new byte[2];
            public int[] AlarmNo = new int[2], AlarmDelay = new int[2], AlarmLimit = new int[2];
            public int FirstVal, Max, Min, Avg, Mkt, NoData;
            public byte Sensor, MainUnit, SubUnit;
        }

        private static readonly Dictionary<int, Channel> channels = new Dictionary<int, Channel>();
        private static readonly Dictionary<int, int> markLocation = new Dictionary<int, int>();
        private static readonly Dictionary<(int, int), int> markValue = new Dictionary<(int, int), int>();
        private static byte datamul = 10, language, chnsTotal, timeFormat, datapcon, eventpcon, batsta;
        private static string model = "", sn = "", title = "", tripDes = "", tripNo = "", website = "", version = "", startMode = "", stopMode = "", devsta = "";
        private static int tzHour, tzMinute, delayStart, logPoints, logInterval, markPoints;
        private static DateTime sdatetime, cdatetime;

        private static Channel Ch(int chn)
        {
            if (!channels.TryGetValue(chn, out Channel channel))
            {
                channels[chn] = channel = new Channel();
            }
            return channel;
        }

        public static void file_ch1getdata(int[] data, int count) => Ch(0).Data = data.Take(count).ToArray();
        public static void file_ch2getdata(int[] data, int count) => Ch(1).Data = data.Take(count).ToArray();
        public static void file_setchn_alarmsta(byte chn, byte hl, byte flag) => Ch(chn).AlarmSta[hl] = flag;
        public static void file_setchn_alarm_no(byte chn, byte hl, int count) => Ch(chn).AlarmNo[hl] = count;
        public static void file_setchn_alarmdelay(byte chn, byte hl, int seconds) => Ch(chn).AlarmDelay[hl] = seconds;
        public static void file_setchn_alarmtype(byte chn, byte hl, byte type) => Ch(chn).AlarmType[hl] = type;
        public static void file_setchn_alarmlimit(byte chn, byte hl, int value) => Ch(chn).AlarmLimit[hl] = value;
        public static void file_setchn_firstval(byte chn, int value) => Ch(chn).FirstVal = value;
        public static void file_setchn_seniore(byte chn, byte location) => Ch(chn).Sensor = location;
        public static void file_setchn_unit(byte chn, byte mainUnit, byte subUnit)
        {
            Ch(chn).MainUnit = mainUnit;
            Ch(chn).SubUnit = subUnit;
        }
        public static void file_setchn_data_max(byte chn, int value) => Ch(chn).Max = value;
        public static void file_setchn_data_min(byte chn, int value) => Ch(chn).Min = value;
        public static void file_setchn_data_avg(byte chn, int value) => Ch(chn).Avg = value;
        public static void file_setchn_data_mkt(byte chn, int value) => Ch(chn).Mkt = value;
        public static void file_setchn_nodata_no(byte chn, int count) => Ch(chn).NoData = count;
        public static void file_setdatamul(byte mul) => datamul = mul;
        public static void file_set_language(byte lang) => language = lang;
        public static void file_setmodel_no(string value) => model = value;
        public static void file_setsn(string value) => sn = value;
        public static void file_settitle(string value) => title = value;
        public static void file_settrip_des(string value) => tripDes = value;
        public static void file_settrip_no(string value) => tripNo = value;
        public static void file_setwebsite(string value) => website = value;
        public static void file_setversion(string value) => version = value;
        public static void file_setstart_mode(string value) => startMode = value;
        public static void file_setstop_mode(string value) => stopMode = value;
        public static void file_setdevsta(string value) => devsta = value;
        public static void file_settimezone(int hour, byte minute)
        {
            tzHour = hour;
            tzMinute = minute;
        }
        public static void file_setsdatetime<T>(T stamp) where T : struct => sdatetime = ToDateTime(stamp);
        public static void file_setcdatetime<T>(T stamp) where T : struct => cdatetime = ToDateTime(stamp);
        public static void file_setchns_total(byte total) => chnsTotal = total;
        public static void file_settimeformat(byte format) => timeFormat = format;
        public static void file_setpdf_datapcon(byte on) => datapcon = on;
        public static void file_setpdf_eventpcon(byte on) => eventpcon = on;
        public static void file_setbatsta(byte status) => batsta = status;
        public static void file_setdelay_start(int seconds) => delayStart = seconds;
        public static void file_setlog_points_finished(int points) => logPoints = points;
        public static void file_setlog_interval(int seconds) => logInterval = seconds;
        public static void file_setmark_points_finished(int count) => markPoints = count;
        public static void file_setmark_location(int k, int point) => markLocation[k] = point;
        public static void file_setmark_value(int k, byte chn, int value) => markValue[(k, chn)] = value;

        public static int pdf_file_create(StringBuilder path)
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            try
            {
                if (culture.IsNeutralCulture)
                {
                    CultureInfo.CurrentCulture = CultureInfo.CreateSpecificCulture(culture.Name); // a new PdfPage asks for RegionInfo.CurrentRegion, which Mono has not for a neutral culture (zh-Hans)
                }
                if (GlobalFontSettings.FontResolver == null)
                {
                    GlobalFontSettings.FontResolver = new FontResolver();
                }
                XFont[] fonts = { new XFont("Sans", 8.5), new XFont("Sans", 11, XFontStyleEx.Bold), new XFont("Sans", 8.5, XFontStyleEx.Bold), new XFont("Sans", 16, XFontStyleEx.Bold) };
                XFont[] cjkFonts = FontResolver.Has("Cjk") ? fonts.Select(f => new XFont("Cjk", f.Size, f.Bold ? XFontStyleEx.Bold : XFontStyleEx.Regular)).ToArray() : null;
                List<(int Style, string[] Cells)> rows = Report();
                PdfDocument document = new PdfDocument();
                document.Info.Title = title;
                XGraphics gfx = null;
                double y = 0, width = 515, bottom = 0;
                double[] widths = null;
                for (int r = 0; r < rows.Count; r++)
                {
                    (int style, string[] cells) = rows[r];
                    if (style == 2)
                    {
                        widths = ColumnWidths(rows, r, width);
                    }
                    else if (style != 0 || widths?.Length != cells.Length)
                    {
                        widths = null;
                    }
                    double height = style == 3 ? 28 : style == 1 ? 22 : 12.5;
                    if (gfx == null || y + height > bottom)
                    {
                        gfx?.Dispose();
                        PdfPage page = document.AddPage();
                        page.Size = PdfSharp.PageSize.A4;
                        gfx = XGraphics.FromPdfPage(page);
                        gfx.DrawString(string.Format("{0}  {1}  {2}  -  {3}", model, sn, tripNo, document.PageCount), fonts[0], XBrushes.Gray, new XRect(40, page.Height.Point - 30, width, 12), XStringFormats.TopRight);
                        y = 40;
                        bottom = page.Height.Point - 40;
                    }
                    double x = 40;
                    for (int i = 0; i < cells.Length; i++)
                    {
                        DrawText(gfx, cells[i] ?? string.Empty, fonts[style], cjkFonts?[style], x, y + (style == 1 ? 6 : 0));
                        x += widths != null ? widths[i] : cells.Length == 2 ? (i == 0 ? 140 : width - 140) : width / cells.Length;
                    }
                    if (style == 1)
                    {
                        gfx.DrawLine(XPens.Gray, 40, y + height - 2, 40 + width, y + height - 2);
                    }
                    y += height;
                }
                gfx?.Dispose();
                document.Save(path.ToString());
                return 0;
            }
            catch (Exception)
            {
                return 1;
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        // a table (header row r and the plain rows after it with as many cells): widths by the longest text of each column
        private static double[] ColumnWidths(List<(int Style, string[] Cells)> rows, int r, double width)
        {
            int[] length = new int[rows[r].Cells.Length];
            for (int j = r; j < rows.Count && (j == r || (rows[j].Style == 0 && rows[j].Cells.Length == length.Length)); j++)
            {
                for (int i = 0; i < length.Length; i++)
                {
                    length[i] = Math.Max(length[i], (rows[j].Cells[i] ?? string.Empty).Length + 3);
                }
            }
            return length.Select(l => width * l / length.Sum()).ToArray();
        }

        // CJK runs in the CJK font (DejaVu has no CJK glyphs, Droid Sans Fallback no Latin ones)
        private static void DrawText(XGraphics gfx, string text, XFont font, XFont cjkFont, double x, double y)
        {
            for (int start = 0, end; start < text.Length; start = end)
            {
                bool cjk = cjkFont != null && text[start] >= '\u2E80';
                for (end = start; end < text.Length && (cjkFont != null && text[end] >= '\u2E80') == cjk; end++)
                {
                }
                string run = text.Substring(start, end - start);
                gfx.DrawString(run, cjk ? cjkFont : font, XBrushes.Black, x, y, XStringFormats.TopLeft);
                x += gfx.MeasureString(run, cjk ? cjkFont : font).Width;
            }
        }

        // mode: 0 = TXT (tab separated), 1 = CSV, 2 = XLS
        public static int xct_file_create(int mode, StringBuilder path)
        {
            try
            {
                List<string[]> rows = Report().Select(r => r.Cells).ToList();
                if (mode == 2)
                {
                    HSSFWorkbook workbook = new HSSFWorkbook();
                    ISheet sheet = workbook.CreateSheet("Sheet1");
                    for (int r = 0; r < rows.Count; r++)
                    {
                        IRow row = sheet.CreateRow(r);
                        for (int c = 0; c < rows[r].Length; c++)
                        {
                            row.CreateCell(c).SetCellValue(rows[r][c]);
                        }
                    }
                    using (FileStream stream = new FileStream(path.ToString(), FileMode.Create))
                    {
                        workbook.Write(stream);
                    }
                }
                else
                {
                    File.WriteAllLines(path.ToString(), rows.Select(r => mode == 1 ? string.Join(",", r.Select(s => "\"" + (s ?? "").Replace("\"", "\"\"") + "\"")) : string.Join("\t", r)), new UTF8Encoding(true));
                }
                return 0;
            }
            catch (Exception)
            {
                return 1;
            }
        }

        // style: 0 = line, 1 = section heading, 2 = table header, 3 = title
        private static List<(int Style, string[] Cells)> Report()
        {
            List<(int, string[])> rows = new List<(int, string[])>();
            void Head(string text) => rows.Add((1, new[] { text }));
            void Columns(params string[] cells) => rows.Add((2, cells));
            void Line(params string[] cells) => rows.Add((0, cells));
            int[] chns = Enumerable.Range(0, chnsTotal).ToArray();
            int[] dataChns = chns.Where(c => Ch(c).Data.Length > 0).ToArray();
            int elapsed = Math.Max(logPoints - 1, 0) * logInterval;
            rows.Add((3, new[] { string.IsNullOrWhiteSpace(title) ? "Data Logger Report" : title }));
            Head("Device Information");
            Line("Model Number", model);
            Line("Serial Number", sn);
            Line("Firmware Version", version);
            Line("Trip Number", tripNo);
            Line("Trip Description", tripDes);
            Line("Device Status", devsta);
            Line("Battery Status", batsta == 0 ? "OK" : "LOW");
            Head("File Information");
            Line("Time Zone", string.Format("UTC{0}{1:00}:{2:00}", tzHour < 0 ? "-" : "+", Math.Abs(tzHour), tzMinute));
            Line("Time Format", (timeFormat == 0 ? "YY/MM/DD" : "DD/MM/YY") + " HH:MM:SS, 24-hour clock");
            Line("File Created Date", Time(cdatetime == DateTime.MinValue ? DateTime.Now : cdatetime));
            if (!string.IsNullOrWhiteSpace(website))
            {
                Line("Website", website);
            }
            Head("Logging Summary");
            Line("Sample Points", logPoints.ToString());
            Line("Sample Interval", Span(logInterval));
            Line("Elapsed Time", Span(elapsed));
            Line("Start Time", Time(sdatetime));
            Line("Stop Time", Time(sdatetime.AddSeconds(elapsed)));
            Line("Start Delay", Span(delayStart));
            Line("Start Mode", startMode);
            Line("Stop Mode", stopMode);
            Head("Logging Channel");
            Columns("Channel", "Name", "Sensor", "Unit", "Maximum", "Minimum", "Average", "MKT");
            foreach (int c in chns)
            {
                Channel ch = Ch(c);
                bool none = logPoints == 0 || ch.NoData >= logPoints;
                Line("CH" + (c + 1), ch.MainUnit == 1 ? "Humi" : "Temp", ch.Sensor > 0 ? "External" : "Internal", Unit(ch),
                    none ? "---" : Value(ch.Max), none ? "---" : Value(ch.Min), none ? "---" : Value(ch.Avg), ch.Mkt == 10000 ? "N/A" : none ? "---" : Value(ch.Mkt));
            }
            Head("Alarm Summary");
            Columns("Channel", "Alarm Limit", "Alarm Type", "Alarm Delay", "Time of Violations", "Violations", "Status");
            foreach (int c in chns)
            {
                Channel ch = Ch(c);
                for (int hl = 0; hl < 2; hl++)
                {
                    bool firstOut = ch.FirstVal != 10000 && ch.FirstVal != 4821 && (hl == 0 ? ch.FirstVal > ch.AlarmLimit[0] : ch.FirstVal < ch.AlarmLimit[1]);
                    int seconds = Math.Max(ch.AlarmNo[hl] - (firstOut ? 1 : 0), 0) * logInterval;
                    Line("CH" + (c + 1), (hl == 0 ? "Over " : "Below ") + Value(ch.AlarmLimit[hl]) + Unit(ch), ch.AlarmType[hl] > 0 ? "Cumulation" : "Single",
                        Span(ch.AlarmDelay[hl]), Span(seconds), ch.AlarmNo[hl].ToString(), ch.AlarmSta[hl] > 0 ? "Alarm" : "OK");
                }
            }
            Head("Marked Events");
            if (markPoints > 0)
            {
                Columns(new[] { "No.", "Date", "Time" }.Concat(chns.Select(c => "CH" + (c + 1))).ToArray());
            }
            for (int k = 0; k < markPoints; k++)
            {
                int point = markLocation.TryGetValue(k, out int p) ? p : 1;
                Line(new[] { (k + 1).ToString() }.Concat(Time(sdatetime.AddSeconds((point - 1) * logInterval)).Split(' '))
                    .Concat(chns.Select(c => markValue.TryGetValue((k, c), out int v) ? Point(v) + (v == 10000 || v == 4821 ? "" : Unit(Ch(c))) : "")).ToArray());
            }
            if (datapcon != 0 || eventpcon != 0)
            {
                Head(datapcon != 0 ? "Data Table" : "Alarm Events");
                Columns(new[] { "No.", "Date", "Time" }.Concat(dataChns.Select(c => "CH" + (c + 1) + " (" + Unit(Ch(c)) + ")")).ToArray());
                for (int i = 0; i < logPoints; i++)
                {
                    if (datapcon == 0 && !dataChns.Any(c => IsAlarm(Ch(c), i)))
                    {
                        continue;
                    }
                    Line(new[] { (i + 1).ToString() }.Concat(Time(sdatetime.AddSeconds(i * logInterval)).Split(' '))
                        .Concat(dataChns.Select(c => i < Ch(c).Data.Length ? Point(Ch(c).Data[i]) : "")).ToArray());
                }
            }
            return rows;
        }

        private static bool IsAlarm(Channel ch, int i)
        {
            int v = i < ch.Data.Length ? ch.Data[i] : 4821;
            return v != 10000 && v != 4821 && (v > ch.AlarmLimit[0] || v < ch.AlarmLimit[1]);
        }

        private static string Value(int v) => (v / (double)datamul).ToString(datamul == 100 ? "0.00" : "0.0", CultureInfo.InvariantCulture);

        private static string Point(int v) => v == 10000 ? "USB" : v == 4821 ? "---" : Value(v);

        private static string Unit(Channel ch) => ch.MainUnit == 1 ? "%RH" : ch.SubUnit == 1 ? "°F" : "°C";

        private static string Time(DateTime t) => t.ToString(timeFormat == 0 ? "yy/MM/dd HH:mm:ss" : "dd/MM/yy HH:mm:ss", CultureInfo.InvariantCulture);

        private static string Span(int seconds)
        {
            TimeSpan span = TimeSpan.FromSeconds(seconds);
            return string.Format("{0:00}d {1:00}h {2:00}m {3:00}s", (int)span.TotalDays, span.Hours, span.Minutes, span.Seconds);
        }

        // STRUCT_TIMESTAMP as the native writer takes it: 8 bytes, year - 1980, month, day, hour, minute, second; all 0 = not set.
        private static DateTime ToDateTime<T>(T stamp) where T : struct
        {
            byte[] b = new byte[Marshal.SizeOf(typeof(T))];
            GCHandle handle = GCHandle.Alloc(b, GCHandleType.Pinned);
            Marshal.StructureToPtr(stamp, handle.AddrOfPinnedObject(), false);
            handle.Free();
            return b[1] == 0 ? DateTime.MinValue : new DateTime(1980 + b[0], b[1], b[2], b[3], b[4], b[5]);
        }

        private class FontResolver : IFontResolver
        {
            private static readonly string Fonts = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
            private static readonly Dictionary<string, string[]> Files = new Dictionary<string, string[]>
            {
                { "Sans", new[] { "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf", Path.Combine(Fonts, "arial.ttf") } },
                { "Sans-Bold", new[] { "/usr/share/fonts/truetype/dejavu/DejaVuSans-Bold.ttf", Path.Combine(Fonts, "arialbd.ttf") } },
                { "Cjk", new[] { "/usr/share/fonts/truetype/droid/DroidSansFallbackFull.ttf", Path.Combine(Fonts, "simhei.ttf") } }
            };

            public static bool Has(string face) => Files[face].Any(File.Exists);

            public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic) =>
                familyName == "Cjk" ? new FontResolverInfo("Cjk", isBold, false) : new FontResolverInfo(isBold ? "Sans-Bold" : "Sans");

            public byte[] GetFont(string faceName) => File.ReadAllBytes(Files[faceName].First(File.Exists));
        }
    }
}
