using System;
using System.Globalization;
using System.Windows.Forms;

namespace ExpoMRF4Utility
{
    /// <summary>
    /// Writes one KML document. Call order is SetUpXmlFile, AddStyle, then
    /// StartDataSet/AddPoint/EndDataSet per data set, EndUpXmlFile, then CloseXmlFile.
    /// </summary>
    internal class Kml
    {
        // member variables
        private readonly System.Xml.XmlWriter _xmlWriter;
        private readonly CultureInfo _dataFormat;
        private readonly int _barSideLength;                    // value used for the representation of a data point in kml file in edge legth of square (in meter)
        private int _colorCounter;                              // counter for ColorCodes
        /// <summary>
        /// AddStyle increments this and EndDataSet increments _dataSetCounter. Points find their
        /// style through the data set number, so exactly one AddStyle per data set, in the same
        /// order, keeps "styleCHn" pointing at the intended style.
        /// </summary>
        private int _styleCounter;                              // current style number (used as postfix of tag (styleIdName(i)))
        private int _dataSetCounter;                            // current data set number

        private const int _cOutlinecolorTransparency = 255;     // 0 = transparent, 255 = opaque
        private const int _cPolygoncolorTransparency = 175;     // 0 = transparent, 255 = opaque

        // member properties
        public int BarScale { get; set; }
        public double BarBaseSizeDegree { get; set; }
        public string[] DefaultColors = new string[] { "DC0505", "DC852C", "C1C22D", "F3F400", "12DC27", "1F7518", "24B8FD", "2F6CAD", "9D9BCC", "E53AE8", "93246F", "2900DF", "00E1B3", "2B8774", "837777", "691313", "000000", "0000FA" };

        // constructor
        public Kml(string fileDirectory, string fileName, CultureInfo cultureInfo)
        {
            _barSideLength = 2;                                 // 2 m
            BarScale = 100;                                     // amplifier for screen representation of data
            const float metersPerDegree = 111319.9f;
            // Converts the bar edge from metres to degrees. For example, 2 / 111319.9 ≈ 0.00001797
            // degrees.
            BarBaseSizeDegree = _barSideLength / metersPerDegree;

            _colorCounter = 0;                                  // current color is set to the first one
            _styleCounter = 0;                                  // resetting the style counter
            _dataSetCounter = 0;                                // reseting the data set counter

            var settings = new System.Xml.XmlWriterSettings { NewLineChars = "\n", Indent = true, CloseOutput = true };
            // The file is created here, so a bad folder or file name fails in the constructor.
            _xmlWriter = System.Xml.XmlWriter.Create(fileDirectory + "//" + fileName, settings);
            _dataFormat = cultureInfo;
        }

        /************************************************ writer "basic operations" functions *************************************************/

        public void SetUpXmlFile()                              // set up (head) of kml file
        {
            _xmlWriter.WriteStartDocument();
            _xmlWriter.WriteStartElement("kml");
            _xmlWriter.WriteStartElement("Document");
        }

        public void EndUpXmlFile()                              // end document of xml file
        {
            // Closes the two elements opened by SetUpXmlFile. Any open Folder must already be
            // closed by EndDataSet.
            _xmlWriter.WriteEndElement();       // kml document
            _xmlWriter.WriteEndElement();       // kml
            _xmlWriter.WriteEndDocument();
        }

        public void CloseXmlFile()                              // closing the kml file for save operation
        {
            _xmlWriter.Flush();
            // CloseOutput is set, so closing the writer also releases the file handle.
            _xmlWriter.Close();
        }

        /******************************************** functions for writer "determined functions" *********************************************/

        public void AddStyle()                                  // function for adding style information to the kml file
        {
            string colorCode;               // color code
            string outlineColor;            // border/outline      NOTE: transparency/opaque is added as first two digits for color and outline strings
            string polygonColor;            // polygon/area color
            // The first call gets colour 0 and style id "styleCH0". KML writes a colour as
            // alpha, blue, green, red, so the HTML code's red and blue are swapped.
            colorCode = GetColor(_colorCounter++);
            colorCode = colorCode.Substring(4, 2) + colorCode.Substring(2, 2) + colorCode.Substring(0, 2);
            // Prefixes the hex alpha to the colour code. For example, 175 becomes "AF", giving
            // "AF" + code for the polygon fill.
            outlineColor = _cOutlinecolorTransparency.ToString("X2") + colorCode;
            polygonColor = _cPolygoncolorTransparency.ToString("X2") + colorCode;

            _xmlWriter.WriteStartElement("Style");
            _xmlWriter.WriteAttributeString("id", "styleCH" + _styleCounter++);

            _xmlWriter.WriteStartElement("PolyStyle");
            _xmlWriter.WriteElementString("color", polygonColor);
            _xmlWriter.WriteElementString("outline", "1");      // NOTE: gives the outline color lateron (@m seemingly often doesn't work)
            _xmlWriter.WriteEndElement();

            _xmlWriter.WriteStartElement("LineStyle");
            _xmlWriter.WriteElementString("color", outlineColor);
            _xmlWriter.WriteEndElement();

            _xmlWriter.WriteEndElement();
        }

        public void StartDataSet(string name)        // start a "file" (folder) in kml
        {
            _xmlWriter.WriteStartElement("Folder");
            _xmlWriter.WriteElementString("open", "0");
            _xmlWriter.WriteElementString("name", name);
        }

        /// <summary>
        /// Closes the Folder opened by StartDataSet. Advancing the counter makes later points
        /// reference the next style.
        /// </summary>
        public void EndDataSet()
        {
            _xmlWriter.WriteEndElement();
            _dataSetCounter++;
        }

        /************************************ functions for writer kml file ("kml related/specific" functions) ************************************/

        public void AddPoint(char[] longitude, char[] latitude, double height)
        {
            // colecting transfomed coordinates
            var p = new string[] { "", "", "", "", "", "", "", "" };	// coordinates of data square

            // The corners run (+lon,+lat), (+lon,-lat), (-lon,-lat), (-lon,+lat), each offset by
            // half the bar edge. The first corner is repeated at the end to close the ring.
            p[0] = LonToDecDeg(longitude, latitude, (BarBaseSizeDegree * 0.5));
            p[1] = LatToDecDeg(latitude, (BarBaseSizeDegree * 0.5));
            p[2] = LonToDecDeg(longitude, latitude, (BarBaseSizeDegree * 0.5));
            p[3] = LatToDecDeg(latitude, (-(BarBaseSizeDegree * 0.5)));
            p[4] = LonToDecDeg(longitude, latitude, (-(BarBaseSizeDegree * 0.5)));
            p[5] = LatToDecDeg(latitude, (-(BarBaseSizeDegree * 0.5)));
            p[6] = LonToDecDeg(longitude, latitude, (-(BarBaseSizeDegree * 0.5)));
            p[7] = LatToDecDeg(latitude, (BarBaseSizeDegree * 0.5));
            // Scales the measured value into a bar height in metres. For example, 0.05 × 100 gives
            // 5.0000.
            var h = height * BarScale;
            
            _xmlWriter.WriteStartElement("Placemark");							// start a new placemark

            // Uses the data set number, not the style counter, so every point of one data set
            // shares one colour.
            _xmlWriter.WriteElementString("styleUrl", "#styleCH" + _dataSetCounter);	// choose default color for displayed data

            _xmlWriter.WriteStartElement("Polygon");							// polygon for this data point will follow

            _xmlWriter.WriteElementString("extrude", "1");
            _xmlWriter.WriteElementString("altitudeMode", "relativeToGround");

            _xmlWriter.WriteStartElement("outerBoundaryIs");							// outer drawing boundary of square for bar representation
            _xmlWriter.WriteStartElement("LinearRing");

            // writing the coordinates of this data point into the kml file
            _xmlWriter.WriteElementString("coordinates", p[0] + "," + p[1] + "," + h.ToString("0.0000", _dataFormat) + " " +
                                                         p[2] + "," + p[3] + "," + h.ToString("0.0000", _dataFormat) + " " +
                                                         p[4] + "," + p[5] + "," + h.ToString("0.0000", _dataFormat) + " " +
                                                         p[6] + "," + p[7] + "," + h.ToString("0.0000", _dataFormat) + " " +
                                                         p[0] + "," + p[1] + "," + h.ToString("0.0000", _dataFormat));

            // closing element
            _xmlWriter.WriteEndElement();
            // These close LinearRing, outerBoundaryIs, Polygon and Placemark, in reverse order of
            // opening.
            _xmlWriter.WriteEndElement();
            _xmlWriter.WriteEndElement();
            _xmlWriter.WriteEndElement();
        }

        // private functions (invisible outside of class)
        // gets a string containing HTML hex color code for color number n
        private string GetColor(int n)
        {
            // Colours repeat once every colour of the list has been used.
            return DefaultColors[n % DefaultColors.Length];
        }

        /* WARNING: dirty calculation ignoring the spherical shape of earth vgl. [http://www.movable-type.co.uk/scripts/latlong.html] */
        /* note: character must be "shifted by 48" for the "mapping" on a number */
        private string LatToDecDeg(char[] lat, double offsetLat)
        {
            // Expects "DDMM.mmmmH": index 4 is skipped, and index 9 holds the hemisphere. For
            // example, "4723.5000N" gives 47 + 23.5/60 = 47.391667.
            var degrees = (double)10 * (lat[0] - 48) + (double)1 * (lat[1] - 48);
            var minutes = ((double)10 * (lat[2] - 48) + (double)1 * (lat[3] - 48)) +
                          (0.1 * (lat[5] - 48) + 0.01 * (lat[6] - 48) + 0.001 * (lat[7] - 48) + 0.0001 * (lat[8] - 48));

            // The offset is added before the sign is applied, so for 'S' it moves the point toward
            // the equator-mirrored side.
            degrees += (minutes / 60.0) + offsetLat;
            if (lat[9] == 'S')
            {
                degrees = -degrees;
            }
            return degrees.ToString("0.000000", _dataFormat);
        }

        /* WARNING: dirty calculation ignoring the spherical shape of earth vgl. [http://www.movable-type.co.uk/scripts/latlong.html] */
        /* note: character must be "shifted by 48" for the "mapping" on a number */
        private string LonToDecDeg(char[] lon, char[] lat, double offsetLon)
        {
            // Only the whole degrees of latitude are used for the cosine correction below.
            var latitudeDegrees = (double)10 * (lat[0] - 48) + (double)1 * (lat[1] - 48);
            // Expects "DDDMM.mmmmH": index 5 is skipped, and index 10 holds the hemisphere. For
            // example, "00830.0000E" gives 8.5.
            var degrees = (double)100 * (lon[0] - 48) + (double)10 * (lon[1] - 48) + (double)1 * (lon[2] - 48);
            var minutes = ((double)10 * (lon[3] - 48) + (double)1 * (lon[4] - 48)) +
                          (0.1 * (lon[6] - 48) + 0.01 * (lon[7] - 48) + 0.001 * (lon[8] - 48) + 0.0001 * (lon[9] - 48));

            // Widens the longitude offset by 1/cos(lat) so the square keeps its metre size away
            // from the equator. At 47° the factor is about 1.47.
            degrees += (minutes / 60.0) + (offsetLon / Math.Cos(latitudeDegrees / 180.0 * Math.PI));
            if (lon[10] == 'W')
            {
                degrees = -degrees;
            }
            return degrees.ToString("0.000000", _dataFormat);
        }
        public static string CFileExtension = ".kml";
    }
}
