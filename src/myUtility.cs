/*
 * Provides static helpers that find the running assembly's folder, load and save a myParameters
 * object as XML, turn a comma-separated font description into a Font, convert W3CDTF date text
 * into a DateTime on a +09:00 clock, and strip HTML tags to plain text. The methods share no state
 * and can be called in any order. The config and date methods swallow errors and return defaults,
 * while the font and HTML methods let exceptions from null or malformed input reach the caller.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.Drawing.Text;
using System.Text;
using System.Globalization;

namespace DropTicker
{
    /// <summary>
    /// The constructor does nothing; every member is static, so the class is used without an
    /// instance.
    /// </summary>
    public class myUtility
    {
        public myUtility()
        {
        }


        public static string GetAppPath()
        {
            // Location is the full path of the executing assembly's file; DirectoryName drops the
            // file name, leaving its folder.
            System.IO.FileInfo fi = new System.IO.FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
            return fi.DirectoryName;
        }

        /// <summary>
        /// Returns the deserialized object, or a fresh default myParameters when the file is
        /// missing, unreadable or not valid XML for that type; the cause is not reported, so a
        /// caller can't tell a default from a loaded file.
        /// </summary>
        public static myParameters ReadConfig(string fileName)
        {
            myParameters rt;
            FileStream fs = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(myParameters));
                // The stream is closed on success and, when reading fails, in the catch below.
                fs = new FileStream(fileName, FileMode.Open);
                rt = (myParameters)(serializer.Deserialize(fs));
                fs.Close();
                fs = null;
                serializer = null;
            }
            catch
            {
                if (fs != null)
                {
                    fs.Close();
                }
                rt = new myParameters();
            }
            return rt;
        }

        /// <summary>
        /// FileMode.Create replaces any existing file's contents; every exception is swallowed and
        /// the method just returns, so a caller gets no sign that saving failed.
        /// </summary>
        public static void WriteConfig(string fileName, myParameters parameters)
        {
            FileStream fs = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(myParameters));
                fs = new FileStream(fileName, FileMode.Create);
                serializer.Serialize(fs, parameters);
                fs.Close();
                fs = null;
                serializer = null;
            }
            catch
            {
                if (fs != null)
                {
                    fs.Close();
                }
                return;
            }
        }

        // ---------------------------
        // 文字列⇔Font 型変換
        // ---------------------------
        public static System.Drawing.Font GetFont(string fontString)
        {
            Font rt = null;
            if (true)
            {
                // Expects "Name, Size[, Style[, Style]]"; fields past the fourth are ignored, and
                // a null fontString throws here.
                string[] fontArray = fontString.Split(new Char[] { ',' });
                if (fontArray.Length < 2)
                {
                    // Fewer than two fields, including an empty string, gives a fixed fallback
                    // face at 9 points.
                    rt = new Font("MS UI Gothic", 9);
                }
                else
                {
                    string fontName = fontArray[0].Trim();
                    float fontSize = (float)(System.Convert.ToDouble(fontArray[1].Trim()));
                    bool isBold = false;
                    bool isItalic = false;
                    // The third and fourth fields may each set Bold or Italic by exact,
                    // case-sensitive match after trimming; other words are ignored, so "Name, 12,
                    // Italic, Bold" gives a bold italic font.
                    if (3 <= fontArray.Length)
                    {
                        if (fontArray[2].Trim() == "Bold")
                        {
                            isBold = true;
                        }
                        else if (fontArray[2].Trim() == "Italic")
                        {
                            isItalic = true;
                        }
                    }
                    if (4 <= fontArray.Length)
                    {
                        if (fontArray[3].Trim() == "Bold")
                        {
                            isBold = true;
                        }
                        else if (fontArray[3].Trim() == "Italic")
                        {
                            isItalic = true;
                        }
                    }
                    if (!isBold && !isItalic)
                    {
                        rt = new Font(fontName, fontSize);
                    }
                    else if (isBold && !isItalic)
                    {
                        rt = new Font(fontName, fontSize, FontStyle.Bold);
                    }
                    else if (!isBold && isItalic == true)
                    {
                        rt = new Font(fontName, fontSize, FontStyle.Italic);
                    }
                    else
                    {
                        rt = new Font(fontName, fontSize, FontStyle.Bold | FontStyle.Italic);
                    }
                }
                fontArray = null;
            }
            return rt;
        }

        // ---------------------------
        // W3CDTF形式の文字列をDateTimeに変換する（+9:00時差を考慮する）
        // ---------------------------
        public static System.DateTime DateTimeFromW3CDTF(string source)
        {
            int signIndex = -1;
            int hour = 0;
            int minute = 0;
            string offset = null;
            // A fixed en-US culture keeps parsing independent of the machine's settings.
            CultureInfo cinfo = new CultureInfo("en-US");
            System.DateTime rt;
            try
            {
                // W3CDTF フォーマット変換
                if (19 <= source.Length && source.Substring(16, 1) == ":")
                {
                    // Character 16 is the colon between minutes and seconds in
                    // "yyyy-MM-ddTHH:mm:ss", so this branch takes the full form with seconds.
                    rt = System.DateTime.ParseExact(source.Substring(0, 19), @"yyyy-MM-ddTHH:mm:ss", cinfo);
                    if (25 <= source.Length)
                    {
                        // With a fraction, offset text starts at 21, past the "." and one digit;
                        // further digits are skipped by the sign search below, so "56.123+09:00"
                        // gives "23+09:00" and then "+09:00".
                        if (27 <= source.Length && source.Substring(19, 1) == ".")
                        {
                            offset = source.Substring(21, source.Length - 21);
                        }
                        else
                        {
                            offset = source.Substring(19, source.Length - 19);
                        }
                    }
                }
                else if (16 <= source.Length && source.Substring(13, 1) == ":")
                {
                    // Minutes-only form; an offset is read only when at least six characters
                    // follow position 16.
                    rt = System.DateTime.ParseExact(source.Substring(0, 16), @"yyyy-MM-ddTHH:mm", cinfo);
                    if (22 <= source.Length)
                    {
                        offset = source.Substring(16, source.Length - 16);
                    }
                }
                else if (10 <= source.Length)
                {
                    // Date-only forms never set offset, so hour stays 0 and the shift below adds 9
                    // hours, giving 09:00 on that day.
                    rt = System.DateTime.ParseExact(source.Substring(0, 10), @"yyyy-MM-dd", cinfo);
                }
                else if (7 <= source.Length)
                {
                    rt = System.DateTime.ParseExact(source.Substring(0, 7), @"yyyy-MM", cinfo);
                }
                else if (4 <= source.Length)
                {
                    rt = System.DateTime.ParseExact(source.Substring(0, 4), @"yyyy", cinfo);
                }
                else
                {
                    rt = new System.DateTime(1, 1, 1);
                }
                // 時差
                if (offset != null)
                {
                    if (0 <= offset.IndexOf("+"))
                    {
                        signIndex = offset.IndexOf("+");
                        if (0 <= signIndex && signIndex + 6 <= offset.Length)
                        {
                            // Cutting at the sign puts the text in "+HH:MM" shape, so hours are
                            // read from positions 1-2 and minutes from 4-5.
                            offset = offset.Substring(signIndex, offset.Length - signIndex);
                            hour = System.Convert.ToInt32(offset.Substring(1, 2));
                            minute = System.Convert.ToInt32(offset.Substring(4, 2));
                        }
                    }
                    else if (0 <= offset.IndexOf("-") && signIndex + 6 <= offset.Length)
                    {
                        signIndex = offset.IndexOf("-");
                        if (0 <= signIndex)
                        {
                            offset = offset.Substring(signIndex, offset.Length - signIndex);
                            // Both parts are negated, so "-05:00" gives hour -5 and a shift of 14
                            // hours: 12:00-05:00 becomes 02:00 the next day.
                            hour = -System.Convert.ToInt32(offset.Substring(1, 2));
                            minute = -System.Convert.ToInt32(offset.Substring(4, 2));
                        }
                    }
                    else if (0 <= offset.IndexOf("Z"))
                    {
                        hour = 0;
                        minute = 0;
                    }
                    else
                    {
                        // Offset text with no sign and no "Z" is taken as already at +09:00, so no
                        // shift is applied.
                        hour = 9;
                        minute = 0;
                    }
                }
                // Times stated at +09:00, and values with no offset text at all (hour and minute
                // stay 0 only when offset was set), are handled here. +09:00 leaves the parsed time
                // unchanged; any other offset moves it by (9 - hour) hours less the offset minutes.
                if (hour != 9 || minute != 0)
                {
                    // For "+00:00" or "Z" hour is 0 and 9 hours are added, so 03:00Z becomes
                    // 12:00; a "Z" right after the seconds (length 20) leaves offset null and gets
                    // the same 9 hours.
                    rt = rt.Add(new System.TimeSpan(9 - hour, -minute, 0));
                }
            }
            catch
            {
                // Any parse or conversion failure, including a null source, gives 0001-01-01
                // 00:00, whereas input shorter than four characters gives 0001-01-01 09:00 because
                // the shift still runs.
                rt = new System.DateTime(1, 1, 1);
            }
            return rt;
        }

        // ---------------------------
        // HTMLタグを削除する。&nbsp;は削除する。<br>は\r\nにする。
        // ---------------------------
        public static string RemoveHTMLTags(string source)
        {
            bool isTag = false;
            StringBuilder sb = null;
            // Text with no angle brackets is returned as is, keeping its line breaks and any
            // "&nbsp;".
            if (0 <= source.IndexOf("<") || 0 <= source.IndexOf(">"))
            {
                // A maximum capacity of source.Length is enough because output never grows: each
                // "<br>" drops four characters and adds two.
                sb = new StringBuilder(0, source.Length);
                for (int i = 0; i < source.Length; i++)
                {
                    if (source[i] == '<')
                    {
                        isTag = true;
                    }
                    // CR and LF outside tags are dropped so only "<br>" makes line breaks; a stray
                    // ">" outside a tag is kept because this check runs before the tag-end check.
                    if (!isTag && source[i] != '\r' && source[i] != '\n')
                    {
                        sb.Append(source[i]);
                    }
                    if (source[i] == '>')
                    {
                        isTag = false;
                        // Only the exact four characters "<br>" in any case match; "<br/>" or "<br
                        // />" adds no break, so "a<BR>b\r\n&nbsp;c" becomes "a\r\nbc".
                        if (0 <= i - 3 && source.Substring(i - 3, 4).ToLower() == "<br>")
                        {
                            sb.Append("\r\n");
                        }
                    }
                }
                // "&nbsp;" is removed, not turned into a space, and only after tag stripping.
                sb.Replace("&nbsp;", "");
            }
            else
            {
                // A null source throws at the IndexOf call above, before this point.
                sb = new StringBuilder(source);
            }
            return sb.ToString();
        }
    }
}
