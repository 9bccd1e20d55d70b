/*
 * Turns an SVG map document into annotation objects, converting SVG coordinates from points to
 * screen pixels at the screen DPI. FindMapGroup locates the first top-level svg element, stores
 * its view box size on the gallery through ReadViewBox, and returns its first g child. It also
 * takes that group's style font as the default for later text. ReadLine, ReadPolygon, ReadPath and
 * ReadRectangle each fill an AnnotationGroup through the matching Add method, apply any fill
 * colour, and return the lone child when only one shape was added. CreateTextAnnotation builds
 * text from ReadTextSpan, which reads the position from the transform matrix and joins tspan
 * children into lines. FindMapGroup rewrites the shared default font fields, so it has to run
 * before text is read if the group's font should apply.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Xml;
using DravoTec.WinForms.Annotation;

namespace DravoTec.WinForms.Maps
{
    internal class SvgMapLoader
    {
        /// <summary>
        /// SVG values are treated as points, and multiplying by dpi / 72 converts them to pixels:
        /// at 96 dpi, 72 becomes 96.
        /// </summary>
        private const double PointsPerInch = 72.0;

        /// <summary>
        /// Supplies the map font and culture, and receives MapSvgSize from ReadViewBox.
        /// </summary>
        private MapGallery gallery;
        /// <summary>
        /// Invariant culture, so numbers in the SVG are always read with a decimal point whatever
        /// the user's locale.
        /// </summary>
        private CultureInfo culture;
        /// <summary>
        /// Fallback font name and size for ParseFont and ReadTextSpan; they start as the map font
        /// and are replaced by the group style in FindMapGroup.
        /// </summary>
        private string defaultFontName;
        private float defaultFontSize;
        /// <summary>
        /// Stays the map's own font; CreateTextAnnotation compares against it, not against the
        /// fallback fields.
        /// </summary>
        private Font defaultFont;

        public SvgMapLoader(MapGallery gallery)
        {
            this.gallery = gallery;
            this.defaultFont = this.gallery.Map.Font;
            this.defaultFontName = this.defaultFont.FontFamily.Name;
            this.defaultFontSize = this.defaultFont.Size;
            this.culture = CultureInfo.InvariantCulture;
        }

        /// <summary>
        /// Upper-cases text with invariant rules and compares it ordinally, so upperText must
        /// already be upper case: "viewBox" matches "VIEWBOX", but not "ViewBox".
        /// </summary>
        internal static bool TextEquals(string text, string upperText, CultureInfo culture)
        {
            return text.ToUpperInvariant() == upperText;
        }

        internal bool TextEquals(string text, string upperText)
        {
            return TextEquals(text, upperText, this.gallery.Culture);
        }

        /// <summary>
        /// Scans only the document's direct children. Each svg element found has its view box read
        /// before its children are checked, so MapSvgSize is set even when no g child exists. If
        /// that svg has no g child, the search goes on to later top-level nodes, and null is
        /// returned when none has one.
        /// </summary>
        internal XmlNode FindMapGroup(XmlDocument document)
        {
            foreach (XmlNode node in document.ChildNodes)
            {
                if (node.NodeType != XmlNodeType.Element || !this.TextEquals(node.Name, "SVG"))
                    continue;

                this.ReadViewBox(node);

                foreach (XmlNode child in node.ChildNodes)
                {
                    if (!this.TextEquals(child.Name, "G"))
                        continue;

                    // Only the first style attribute is used; ParseFont writes straight into the
                    // default font fields, so text without its own font inherits the group's.
                    foreach (XmlAttribute attribute in child.Attributes)
                    {
                        if (this.TextEquals(attribute.Name, "STYLE"))
                        {
                            this.ParseFont(attribute.Value, out this.defaultFontName, out this.defaultFontSize);
                            break;
                        }
                    }

                    return child;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the value of the first attribute named id in any letter case; null for nodes
        /// without attributes, such as text nodes, or without an id.
        /// </summary>
        internal string GetNodeId(XmlNode node)
        {
            XmlAttributeCollection attributes = node.Attributes;

            if (attributes == null)
                return null;

            foreach (XmlAttribute attribute in attributes)
            {
                if (this.TextEquals(attribute.Name, "ID"))
                    return attribute.Value;
            }

            return null;
        }

        /// <summary>
        /// Expects "min-x min-y width height" separated by single spaces. The size is reset to 0×0
        /// first, so a missing view box leaves an empty size rather than an earlier value.
        /// </summary>
        internal void ReadViewBox(XmlNode node)
        {
            string viewBox = string.Empty;
            this.gallery.MapSvgSize = new Size(0, 0);
            float dpi = MapGallery.GetScreenDpi();

            foreach (XmlAttribute attribute in node.Attributes)
            {
                if (this.TextEquals(attribute.Name, "VIEWBOX"))
                {
                    viewBox = attribute.Value;
                    break;
                }
            }

            if (viewBox.Length <= 0)
                return;

            string token;
            // The first two splits discard min-x and min-y; the third leaves the width in token.
            viewBox = this.SplitFirstToken(viewBox, out token);
            viewBox = this.SplitFirstToken(viewBox, out token);
            viewBox = this.SplitFirstToken(viewBox, out token);
            // The value is rounded to an integer before scaling, and the scaled result is
            // truncated: "0 0 720 360" at 96 dpi gives 720 * 96 / 72 = 960 by 360 * 96 / 72 = 480.
            int width = (int) (Convert.ToInt32(Convert.ToDouble(token, this.culture), this.culture) * dpi / PointsPerInch);
            viewBox = this.SplitFirstToken(viewBox, out token);
            int height = (int) (Convert.ToInt32(Convert.ToDouble(token, this.culture), this.culture) * dpi / PointsPerInch);
            this.gallery.MapSvgSize = new Size(width, height);
        }

        internal AnnotationText CreateTextAnnotation(XmlNode node, out string text, out ElementFontKind fontKind)
        {
            return this.CreateTextAnnotation(node, out text, out fontKind, false);
        }

        /// <summary>
        /// Passing "TRANSFORM" makes ReadTextSpan return the text as well as the position.
        /// </summary>
        internal AnnotationText CreateTextAnnotation(XmlNode node, out string text, out ElementFontKind fontKind, bool isLabel)
        {
            int x;
            int y;
            string fontName;
            float fontSize;

            text = this.ReadTextSpan(node, out x, out y, "TRANSFORM", out fontName, out fontSize);

            AnnotationText annotation = new AnnotationText(text);
            annotation.Clip = false;
            annotation.WordWrap = false;

            // A font that differs from the map font in family name or size gets its own Font and
            // LabelFont. Otherwise the map font is copied, keeping its style, and MarkerFont is
            // reported. A group style font that differs from the map font therefore makes every
            // text a LabelFont.
            if (fontName != this.defaultFont.FontFamily.Name || fontSize != this.defaultFont.Size)
            {
                annotation.Font = new Font(fontName, fontSize);
                fontKind = ElementFontKind.LabelFont;
            }
            else
            {
                annotation.Font = new Font(this.defaultFont.FontFamily, this.defaultFont.Size, this.defaultFont.Style);
                fontKind = ElementFontKind.MarkerFont;
            }

            annotation.Color = Color.Transparent;
            // Example: a transform position of (100, 200) with a 10-point font gives Left 95 and
            // Top 185.
            annotation.Left = x - 5;
            annotation.Top = y - (int) fontSize - 5;
            annotation.Align = StringAlignment.Center;
            annotation.LineAlignment = StringAlignment.Center;
            annotation.Border.Color = Color.Transparent;
            return annotation;
        }

        /// <summary>
        /// AddLine always adds exactly one polygon, so the single polygon is what is returned. The
        /// fill colour is applied only when the style contains a fill:# value.
        /// </summary>
        internal AnnotationObject ReadLine(XmlNode node)
        {
            AnnotationGroup annotationGroup = new AnnotationGroup();
            this.AddLine(annotationGroup, node);

            foreach (XmlAttribute attribute in node.Attributes)
            {
                if (this.TextEquals(attribute.Name, "STYLE"))
                {
                    Color color;
                    this.ParseFillColor(attribute.Value, out color);

                    if (!color.IsEmpty)
                        annotationGroup.Color = color;

                    break;
                }
            }

            return annotationGroup.List.Count == 1 ? annotationGroup.List[0] : annotationGroup;
        }

        /// <summary>
        /// Builds one polygon from the points attribute and takes its colour from the first style
        /// attribute.
        /// </summary>
        internal AnnotationObject ReadPolygon(XmlNode node)
        {
            AnnotationGroup annotationGroup = new AnnotationGroup();
            this.AddPolylinePoints(annotationGroup, node);

            foreach (XmlAttribute attribute in node.Attributes)
            {
                if (this.TextEquals(attribute.Name, "STYLE"))
                {
                    Color color;
                    this.ParseFillColor(attribute.Value, out color);

                    if (!color.IsEmpty)
                        annotationGroup.Color = color;

                    break;
                }
            }

            return annotationGroup.List.Count == 1 ? annotationGroup.List[0] : annotationGroup;
        }

        /// <summary>
        /// AddPath can add several polygons, one per closed subpath, so callers get either one
        /// polygon or a group of them.
        /// </summary>
        internal AnnotationObject ReadPath(XmlNode node)
        {
            AnnotationGroup annotationGroup = new AnnotationGroup();
            this.AddPath(annotationGroup, node);

            foreach (XmlAttribute attribute in node.Attributes)
            {
                if (this.TextEquals(attribute.Name, "STYLE"))
                {
                    Color color;
                    this.ParseFillColor(attribute.Value, out color);

                    if (!color.IsEmpty)
                        annotationGroup.Color = color;

                    break;
                }
            }

            return annotationGroup.List.Count == 1 ? annotationGroup.List[0] : annotationGroup;
        }

        /// <summary>
        /// Takes one rectangle's corners as a four-point polygon, coloured from its style like the
        /// other shapes.
        /// </summary>
        internal AnnotationObject ReadRectangle(XmlNode node)
        {
            AnnotationGroup annotationGroup = new AnnotationGroup();
            this.AddRectangle(annotationGroup, node);

            foreach (XmlAttribute attribute in node.Attributes)
            {
                if (this.TextEquals(attribute.Name, "STYLE"))
                {
                    Color color;
                    this.ParseFillColor(attribute.Value, out color);

                    if (!color.IsEmpty)
                        annotationGroup.Color = color;

                    break;
                }
            }

            return annotationGroup.List.Count == 1 ? annotationGroup.List[0] : annotationGroup;
        }

        /// <summary>
        /// attributeName must be upper case to match. The position comes from a transform such as
        /// "matrix(a b c d e f)": the fifth and sixth values are the x and y translation. "matrix(1
        /// 0 0 1 144 72)" at 96 dpi gives x 192 and y 96.
        /// </summary>
        internal string ReadTextSpan(XmlNode node, out int x, out int y, string attributeName, out string fontName, out float fontSize)
        {
            string transform = string.Empty;
            y = x = 0;
            fontName = this.defaultFontName;
            fontSize = this.defaultFontSize;
            float dpi = MapGallery.GetScreenDpi();

            foreach (XmlAttribute attribute in node.Attributes)
            {
                if (this.TextEquals(attribute.Name, attributeName))
                {
                    transform = attribute.Value;
                    break;
                }
            }

            if (transform.Length > 0)
            {
                int start = transform.IndexOf("(");

                // A "(" at position 0 is not accepted, so the position stays at 0,0 unless a
                // function name precedes it.
                if (start > 0)
                {
                    transform = transform.Substring(start + 1);
                    string token;
                    transform = this.SplitFirstToken(transform, out token);
                    transform = this.SplitFirstToken(transform, out token);
                    transform = this.SplitFirstToken(transform, out token);
                    transform = this.SplitFirstToken(transform, out token);
                    transform = this.SplitFirstToken(transform, out token);
                    x = (int) (Convert.ToInt32(Convert.ToDouble(token, this.culture), this.culture) * dpi / PointsPerInch);
                    // The last value has no following space, so SplitFirstToken cuts it at ")".
                    transform = this.SplitFirstToken(transform, out token);
                    y = (int) (Convert.ToInt32(Convert.ToDouble(token, this.culture), this.culture) * dpi / PointsPerInch);
                }
            }

            // For any other attribute name only the position is read, and the text is null.
            if (attributeName != "TRANSFORM")
                return null;

            string text = null;

            // Tspans sharing a y are joined without a separator, and a changed y starts a CRLF
            // line. Tspans with y 10, 10 and 22 holding "North", "ern" and "Sea" give
            // "Northern\r\nSea". A tspan style replaces the font, so the last styled tspan wins.
            if (node.ChildNodes.Count > 0)
            {
                double lineY = 0.0;

                foreach (XmlNode child in node.ChildNodes)
                {
                    if (child.NodeType == XmlNodeType.SignificantWhitespace || !this.TextEquals(child.Name, "TSPAN"))
                        continue;

                    bool newLine = false;

                    foreach (XmlAttribute attribute in child.Attributes)
                    {
                        if (this.TextEquals(attribute.Name, "STYLE"))
                        {
                            this.ParseFont(attribute.Value, out fontName, out fontSize);
                            continue;
                        }

                        // Once a new line is detected, any further y attribute on the same tspan
                        // is ignored.
                        if (newLine || !this.TextEquals(attribute.Name, "Y"))
                            continue;

                        // Stripping "px" writes back into the attribute, so the loaded document
                        // itself is changed.
                        if (attribute.Value.EndsWith("px"))
                            attribute.Value = attribute.Value.Substring(0, attribute.Value.Length - 2);

                        if (double.Parse(attribute.Value, this.culture) != lineY)
                        {
                            newLine = true;
                            lineY = double.Parse(attribute.Value, this.culture);
                        }
                    }

                    if (text == null)
                        text = child.InnerText.Trim();
                    else if (newLine)
                        text = text + "\r\n" + child.InnerText.Trim();
                    else
                        text += child.InnerText.Trim();
                }
            }

            // Without any tspan, the whole element's trimmed inner text is used.
            if (text == null)
                text = node.InnerText.Trim();

            return text;
        }

        /// <summary>
        /// Leaves Color.Empty when the style has no "fill:#"; the match is case-sensitive and
        /// allows no space after the colon. Callers test IsEmpty before applying the colour.
        /// </summary>
        internal void ParseFillColor(string style, out Color color)
        {
            color = Color.Empty;
            int index = style.IndexOf("fill:#", 0);

            if (index < 0)
                return;

            index += "fill:#".Length;
            // A three-digit colour has one digit for each part: #f80 is #ff8800.
            int digits = index + 3 >= style.Length || !Uri.IsHexDigit(style[index + 3]) ? 1 : 2;
            // One hex digit d stands for the byte dd = d * 17. "fill:#1a2b3c" takes two digits
            // each and gives 26, 43, 60.
            int scale = digits == 1 ? 17 : 1;
            color = Color.FromArgb(
                scale * int.Parse(style.Substring(index, digits), NumberStyles.AllowHexSpecifier, this.culture),
                scale * int.Parse(style.Substring(index + digits, digits), NumberStyles.AllowHexSpecifier, this.culture),
                scale * int.Parse(style.Substring(index + 2 * digits, digits), NumberStyles.AllowHexSpecifier, this.culture));
        }

        /// <summary>
        /// Inserts a space at lower-to-upper and upper-to-lower case boundaries, but never twice in
        /// a row. The first character and the last two are copied unchanged: "TimesNewRoman"
        /// becomes "Times New Roman" and "ArialMT" becomes "Arial MT".
        /// </summary>
        private string SplitCamelCase(string text)
        {
            string result = text;
            StringBuilder builder = new StringBuilder();
            int length = text.Length;
            bool spaced = false;

            for (int index = 0; index < length; index++)
            {
                char current = text[index];

                if (index == 0 || index >= length - 2)
                {
                    builder.Append(current);
                    continue;
                }

                char next = text[index + 1];

                if (current >= '0' && current <= '9')
                {
                    builder.Append(current);
                    spaced = false;
                }
                else if (!spaced && current >= 'a' && current <= 'z' && next >= 'A' && next <= 'Z')
                {
                    builder.Append(current);
                    builder.Append(' ');
                    spaced = true;
                }
                else if (!spaced && current >= 'A' && current <= 'Z' && next >= 'a' && next <= 'z')
                {
                    builder.Append(' ');
                    builder.Append(current);
                    spaced = true;
                }
                else
                {
                    builder.Append(current);
                    spaced = false;
                }
            }

            // An empty input leaves the builder empty, so the original string is returned.
            if (builder.Length > 0)
                result = builder.ToString();

            return result;
        }

        /// <summary>
        /// Starts from the default font, so a missing property keeps the group or map value. A
        /// quoted family is read to the closing quote, an unquoted one to ";" or the end. Anything
        /// from the first "-" is dropped and case boundaries are spaced:
        /// "font-family:'Arial-BoldMT';font-size:12px" gives "Arial" and 12.
        /// </summary>
        internal void ParseFont(string style, out string fontName, out float fontSize)
        {
            fontName = this.defaultFontName;
            fontSize = this.defaultFontSize;

            int start = style.IndexOf("font-family:", 0);
            int end;

            if (start >= 0)
            {
                start += "font-family:".Length;
                bool quoted = false;

                if (style[start] == '\'')
                {
                    quoted = true;
                    start++;
                }

                end = style.IndexOf(quoted ? "'" : ";", start);

                if (end < 0)
                    end = style.Length;

                fontName = style.Substring(start, end - start);
                int index = fontName.IndexOf("-");

                if (index > 0)
                    fontName = fontName.Substring(0, index);

                if (fontName != null)
                    fontName = this.SplitCamelCase(fontName);
            }

            start = style.IndexOf("font-size:", 0);

            if (start < 0)
                return;

            start += "font-size:".Length;
            // The size runs to the next ";" or to the end of the style, and a "px" suffix is
            // removed before parsing.
            end = style.IndexOf(";", start);
            int length = end >= 0 ? end - start : style.Length - start;
            string size = style.Substring(start, length);
            fontSize = (float) double.Parse(size.EndsWith("px") ? size.Substring(0, size.Length - 2) : size, this.culture);
        }

        /// <summary>
        /// Cuts at the first space or, when there is none, at the first ")". The separator is
        /// dropped, and with neither the whole text becomes the token and the rest is empty. A
        /// doubled space gives an empty token.
        /// </summary>
        internal string SplitFirstToken(string text, out string token)
        {
            int index = text.IndexOf(" ");

            if (index < 0)
                index = text.IndexOf(")");

            if (index < 0)
            {
                token = text;
                return string.Empty;
            }

            token = text.Substring(0, index);
            return text.Substring(index + 1);
        }

        /// <summary>
        /// A missing points attribute yields a polygon with no points. An odd trailing value is
        /// ignored because only whole pairs fill the array.
        /// </summary>
        internal void AddPolylinePoints(AnnotationGroup group, XmlNode node)
        {
            string pointsText = string.Empty;

            foreach (XmlAttribute attribute in node.Attributes)
            {
                if (this.TextEquals(attribute.Name, "POINTS"))
                {
                    pointsText = attribute.Value;
                    break;
                }
            }

            pointsText = pointsText.Trim();
            // Coordinates are separated by commas, whitespace or both, so each point takes two entries.
            string[] pairs = pointsText.Split(new char[] { ' ', ',', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

            Point[] points = new Point[pairs.Length / 2];

            for (int index = 0; index < points.Length; index++)
            {
                double x;
                double y;
                this.ParseNumber(pairs[2 * index], out x);
                this.ParseNumber(pairs[2 * index + 1], out y);
                // Values are scaled by ParseNumber and then truncated: "0,0 72,36" at 96 dpi gives
                // (0,0) and (96,48).
                points[index] = new Point((int) x, (int) y);
            }

            group.List.Add(new AnnotationPolygon(points));
        }

        /// <summary>
        /// Attribute names match exactly and in lower case. x and y default to 0, but width and
        /// height must be present. Any unit suffix is ignored because ParseNumber stops at the
        /// first non-numeric character.
        /// </summary>
        internal void AddRectangle(AnnotationGroup group, XmlNode node)
        {
            XmlAttributeCollection attributes = node.Attributes;
            double x;
            this.ParseNumber(attributes["x"] != null ? attributes["x"].Value : "0", out x);
            double y;
            this.ParseNumber(attributes["y"] != null ? attributes["y"].Value : "0", out y);
            double width;
            this.ParseNumber(attributes["width"].Value, out width);
            double height;
            this.ParseNumber(attributes["height"].Value, out height);

            // Corners run from x,y across, down and back: x 0, y 0, width 72, height 36 at 96 dpi
            // gives (0,0), (96,0), (96,48), (0,48).
            Point[] points = new Point[4]
            {
                new Point((int) x, (int) y),
                new Point((int) (x + width), (int) y),
                new Point((int) (x + width), (int) (y + height)),
                new Point((int) x, (int) (y + height))
            };
            group.List.Add(new AnnotationPolygon(points));
        }

        /// <summary>
        /// Any missing endpoint coordinate defaults to 0, and the line becomes a two-point polygon.
        /// </summary>
        internal void AddLine(AnnotationGroup group, XmlNode node)
        {
            XmlAttributeCollection attributes = node.Attributes;
            double x1;
            this.ParseNumber(attributes["x1"] != null ? attributes["x1"].Value : "0", out x1);
            double x2;
            this.ParseNumber(attributes["x2"] != null ? attributes["x2"].Value : "0", out x2);
            double y1;
            this.ParseNumber(attributes["y1"] != null ? attributes["y1"].Value : "0", out y1);
            double y2;
            this.ParseNumber(attributes["y2"] != null ? attributes["y2"].Value : "0", out y2);

            Point[] points = new Point[2]
            {
                new Point((int) x1, (int) y1),
                new Point((int) x2, (int) y2)
            };
            group.List.Add(new AnnotationPolygon(points));
        }

        /// <summary>
        /// Only M, L, l, H, h, V, v, Z and z move the pen; any other character is consumed as a
        /// one-character command that leaves the position unchanged. "M0 0 L72 0 L72 72 Z" at 96
        /// dpi gives one polygon (0,0), (96,0), (96,96).
        /// </summary>
        internal void AddPath(AnnotationGroup group, XmlNode node)
        {
            ArrayList points = new ArrayList(100);
            string data = string.Empty;

            foreach (XmlAttribute attribute in node.Attributes)
            {
                if (this.TextEquals(attribute.Name, "D"))
                {
                    data = attribute.Value;
                    break;
                }
            }

            data = data.Trim();
            AnnotationPolygon polygon = new AnnotationPolygon();
            double valueX = 0.0;
            double valueY = 0.0;
            double currentX = 0.0;
            double currentY = 0.0;
            // open means points are still being collected for the current subpath; moveCount keeps
            // the first M from finishing an empty polygon.
            bool open = true;
            int moveCount = 0;

            while (data.Length > 0)
            {
                string command;
                data = this.SplitCommand(data, out command);

                if (command == "M")
                {
                    // Only an M that follows a Z starts a new polygon; an M while the subpath is
                    // still open keeps adding to the same point list.
                    if (moveCount > 0 && !open)
                    {
                        if (points.Count > 0)
                            polygon.Vertices = (Point[]) points.ToArray(typeof (Point));

                        group.List.Add(polygon);
                        points = new ArrayList(100);
                        polygon = new AnnotationPolygon();
                        open = true;
                    }

                    data = this.ParseCoordinatePair(data, out valueX, out valueY);
                    currentX = valueX;
                    currentY = valueY;
                    moveCount++;
                }
                else if (command == "L")
                {
                    data = this.ParseCoordinatePair(data, out valueX, out valueY);
                    currentX = valueX;
                    currentY = valueY;
                }
                else if (command == "l")
                {
                    data = this.ParseCoordinatePair(data, out valueX, out valueY);
                    // Relative deltas are scaled by ParseNumber just like absolute values, so
                    // adding them to the scaled position stays consistent.
                    currentX += valueX;
                    currentY += valueY;
                }
                else if (command == "h")
                {
                    data = this.ParseNumber(data, out valueX);
                    currentX += valueX;
                }
                else if (command == "H")
                {
                    data = this.ParseNumber(data, out valueX);
                    currentX = valueX;
                }
                else if (command == "v")
                {
                    data = this.ParseNumber(data, out valueX);
                    currentY += valueX;
                }
                else if (command == "V")
                {
                    data = this.ParseNumber(data, out valueX);
                    currentY = valueX;
                }
                else if (command == "z" || command == "Z")
                {
                    // Clearing open before the check below keeps Z from adding a point.
                    open = false;
                }

                if (open)
                    points.Add(new Point((int) currentX, (int) currentY));
            }

            // The last polygon is always added, even with no points, in which case its vertices
            // are never set.
            if (points.Count > 0)
                polygon.Vertices = (Point[]) points.ToArray(typeof (Point));

            group.List.Add(polygon);
        }

        /// <summary>
        /// Leading whitespace is skipped, and the next single character is the command.
        /// </summary>
        internal string SplitCommand(string text, out string command)
        {
            text = text.TrimStart();
            command = text.Substring(0, 1);
            return text.Substring(1);
        }

        /// <summary>
        /// The separator after x may be a comma, space, tab, CR or LF. Without one, y is read
        /// directly, so "10-5" gives x 10 and y -5 before scaling, because a minus sign ends the
        /// first number. Text must remain after x, or reading the separator fails.
        /// </summary>
        internal string ParseCoordinatePair(string text, out double x, out double y)
        {
            string rest = this.ParseNumber(text, out x);
            char first = rest[0];

            if (first == ' ' || first == ',' || first == '\t' || first == '\r' || first == '\n')
            {
                if (first == ',')
                    rest = rest.Substring(1);

                // An empty char array makes TrimStart remove whitespace, so "10, 5" also works.
                rest = this.ParseNumber(rest.TrimStart(new char[0]), out y);
            }
            else
            {
                rest = this.ParseNumber(rest, out y);
            }

            return rest;
        }

        /// <summary>
        /// Takes the longest prefix of digits and dots, with a minus sign only as the first
        /// character; an exponent or "+" ends the number. If no number is found, converting the
        /// empty string throws a FormatException. The value is scaled to pixels, and the unread
        /// rest of the text is returned for the next read.
        /// </summary>
        internal string ParseNumber(string text, out double value)
        {
            text = text.TrimStart();
            int length = text.Length;
            StringBuilder builder = new StringBuilder();
            int index = 0;

            while (index < length)
            {
                char c = text[index];

                if (!((c >= '0' && c <= '9') || c == '.' || (c == '-' && index == 0)))
                    break;

                builder.Append(c);
                index++;
            }

            value = Convert.ToDouble(builder.ToString(), this.culture) * MapGallery.GetScreenDpi() / PointsPerInch;
            return text.Substring(index);
        }
    }
}
