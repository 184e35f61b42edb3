/*
 * Holds one parsed measurement log. The header line picks a broadcast standard, and rows of split
 * fields become RfEntry records. setHeaderFromString (or setStandard) must run before setValues,
 * because the standard decides which column layout setValues applies, and getValue later reads
 * columns back under that same layout. Text columns are collected per column in first-seen order,
 * and getValue turns such a text into its position in a list the caller passes. Rows whose carrier
 * reads "Lost", or that fail to parse, are kept by index in LostValues or NoValues rather than
 * dropped. getValueByDate finds the row nearest a given time and returns its value for one column.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using ZedGraph;
using System.Threading;

namespace DvmCvsViewer
{ 
	class RfLog
	{
        /// <summary>
        /// The numbers 0 to 6 follow declaration order. The display names that getStandard returns
        /// and setStandard accepts are mapped by switch statements, not by these numbers.
        /// </summary>
        public enum DVB_STANDARD
        {
            DVB_STANDARD_UNDEF = 0,
            DVB_STANDARD_DVBT,
            DVB_STANDARD_DVBC,
            DVB_STANDARD_DVBS,
            DVB_STANDARD_DVBS2,
            DVB_STANDARD_IP,
            DVB_STANDARD_DVBT2
        }

        /// <summary>
        /// Column titles, one per ';'-separated field of the header line.
        /// </summary>
        private string[] _header;
        private string _alias;
        /// <summary>
        /// One entry per input row, at the same index as the row. Under any of the six defined
        /// standards, rows listed in LostValues or NoValues still have an entry, filled only up to
        /// the point where parsing stopped.
        /// </summary>
        private RfEntry[] _values;
        /// <summary>
        /// Row indexes, as boxed ints, whose carrier text was exactly "Lost".
        /// </summary>
        private ArrayList _lostValues;
        /// <summary>
        /// Row indexes where any other exception was raised while parsing, such as a non-numeric or
        /// empty cell or a column index past the row's end.
        /// </summary>
        private ArrayList _noValues;
        /// <summary>
        /// One list per column of the first row. Each list holds the distinct texts seen in that
        /// column, in first-seen order, and only text columns get filled. A text's position in its
        /// list is the number that text maps to.
        /// </summary>
        private List<string>[] yAxisTexts;
        /** standard to differentiate between different log types **/
        private DVB_STANDARD _standard;

        public string[] Header
        {
            get { return _header; }
            // Takes the array as given. setHeaderFromString is the path that also detects the
            // standard.
            set { _header = value; }
        }

        public string Alias
        {
            get { return _alias; }
            set { _alias = value; }
        }

        public RfEntry[] Values
        {
            get { return _values; }
        }

        public ArrayList LostValues
        {
            get { return _lostValues; }
        }

        public ArrayList NoValues
        {
            get { return _noValues; }
        }

        public int Length
        {
            // Throws NullReferenceException until setValues has run.
            get { return _values.Length; }
        }

        public string[] getYAxisTexts(int index)
        {
            // Returns a new array, so changing it does not touch the stored list. The index must
            // be below the column count of the first row passed to setValues.
            return yAxisTexts[index].ToArray();
        }

        public string getStandard()
        {
            // These names match the strings setStandard accepts, so a value read here can be set
            // back there unchanged.
            switch (_standard)
            {
                case DVB_STANDARD.DVB_STANDARD_UNDEF: return "Undefined";
                case DVB_STANDARD.DVB_STANDARD_DVBT: return "DVB-T";
                case DVB_STANDARD.DVB_STANDARD_DVBT2: return "DVB-T2";
                case DVB_STANDARD.DVB_STANDARD_DVBS: return "DVB-S";
                case DVB_STANDARD.DVB_STANDARD_DVBS2: return "DVB-S2";
                case DVB_STANDARD.DVB_STANDARD_DVBC: return "DVB-C";
                case DVB_STANDARD.DVB_STANDARD_IP: return "IP";
                // Reached only if _standard holds a number outside the declared members.
                default: throw new Exception("Could not identify a standard");
            }
        }

        /// <summary>
        /// Picks the standard by searching the raw header line for marker words, case-sensitively
        /// and as substrings. Checks run in order and the first hit wins. So a header containing
        /// both "PLP Rotated" and "AGC" is read as DVB-T2, and one containing both "BER Before
        /// LDPC" and "Pilots" is read as DVB-S2. Reordering the checks would change those results.
        /// A header with none of the markers becomes DVB-C.
        /// </summary>
        public void setHeaderFromString(string header)
        {
            /* first scan if IP! */
            if (header.Contains("IP"))
                _standard = DVB_STANDARD.DVB_STANDARD_IP;
            else if (header.Contains("PLP Rotated"))
                _standard = DVB_STANDARD.DVB_STANDARD_DVBT2;
            /* check for standard: DVB-T */
            else if (header.Contains("AGC"))
                _standard = DVB_STANDARD.DVB_STANDARD_DVBT;
            /* check for DVB-S2 */
            else if (header.Contains("BER Before LDPC"))
                _standard = DVB_STANDARD.DVB_STANDARD_DVBS2;
            /* check for DVB-S */
            else if (header.Contains("Pilots"))
                _standard = DVB_STANDARD.DVB_STANDARD_DVBS;
            /* assume DVB-C as decision otherwise */
            else
                _standard = DVB_STANDARD.DVB_STANDARD_DVBC;
            
            // The split happens after detection, on the full line. Fields keep any surrounding
            // spaces.
            _header = header.Split(';');
        }

        /// <summary>
        /// Parses every row under the column layout of the current standard. Each standard
        /// addresses fields by its own fixed column numbers, and getValue uses the same numbers, so
        /// the two must change together. A row that fails anywhere is recorded by index and parsing
        /// moves on to the next row. Earlier values, text lists and error indexes are replaced, not
        /// merged.
        /// </summary>
        public void setValues(string[][] values)
        {
            /* allocate result arrays */
            _values = new RfEntry[values.Length];
            // Sized from the first row's column count. An empty values array throws here, after
            // _values has already been replaced. A branch that touches yAxisTexts at an index at
            // or past this count throws for that row, and the row lands in NoValues.
            yAxisTexts = new List<string>[values[0].Length];
            /* allocate error structures */
            _noValues = new ArrayList();
            _lostValues = new ArrayList();
            /* create elements in arrays */
            for (int i = 0; i < values[0].Length; i++)
            {
                // Every column gets a list, numeric ones too, so yAxisTexts[k] is non-null for
                // every k below the first row's width.
                yAxisTexts[i] = new List<string>();
            }

            /* make sure we are parsing the numbers with the expected decimal points. Otherwise a comma might be inserted in case the system runtime works with comma as delimiter */
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");
            // Saved so that both cultures can be put back after the loop.
            System.Globalization.CultureInfo currentCI = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Globalization.CultureInfo currentUICI = System.Threading.Thread.CurrentThread.CurrentUICulture;
            // float.Parse uses the thread's current culture. With en-US, "-45.3" parses as -45.3
            // even on a system whose own culture expects "-45,3".
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
            System.Threading.Thread.CurrentThread.CurrentUICulture = ci;


            // i is both the input row and the slot in _values, so the indexes kept in LostValues
            // and NoValues point straight at entries.
            for (int i = 0; i < values.Length; i++)
            {
                try
                {
                    // At most one branch runs per row. With DVB_STANDARD_UNDEF none does, so the
                    // slot stays null and the row is recorded in neither error list. DVB-S layout:
                    // 0 date, 1 time, 2 carrier, 3 to 6 text, 7 to 12 numbers.
                    if(_standard == DVB_STANDARD.DVB_STANDARD_DVBS)
                    { /* Dvb-S */
                      /* initialize struct and fill viewable values etc before conversion as with lost packets usually rotations occur */
                        _values[i] = new RfEntry();
                        _values[i].Date = values[i][0];
                        _values[i].Time = values[i][1];
                        // The carrier text is registered before the Lost check, so "Lost" itself
                        // gets a position in yAxisTexts[2] and can be plotted like any other
                        // carrier state.
                        if (!yAxisTexts[2].Contains(values[i][2]))
                        {
                            yAxisTexts[2].Add(values[i][2]);
                        }
                        _values[i].Carrier = values[i][2];

                        /* check for carrier lost (contained in screenshot, not necessarily in file) */
                        if (values[i][2] == "Lost")
                        {
                            // The catch below tests this exact message text. Changing either
                            // string stops lost rows from being sorted into LostValues.
                            throw new Exception("Carrier_Lost");
                        }

                        /* clean < and > */
                        for (int j = 7; j <= 12; j++)
                        { /* fix -- only conversion of column 7,8,9,10,11,12 foreseen! */
                            // Drops one leading '<' or '>', so "<1.0E-8" parses as 1.0E-8 and the
                            // stored value keeps no mark of having been a bound. An empty cell
                            // makes Substring throw, which sends the row to NoValues. The cleaned
                            // text is written back into the caller's array.
                            if (values[i][j].Substring(0, 1) == "<" ||
                                values[i][j].Substring(0, 1) == ">")
                            {
                                values[i][j] = values[i][j].Substring(1, values[i][j].Length - 1); //remove first char hopefully '<'
                            }
                        }
                        // All numbers are parsed before the text columns 3 to 6 are registered. A
                        // row that fails to parse has therefore added only its carrier to the
                        // lists.
                        _values[i].Level = float.Parse(values[i][7]);
                        _values[i].C2nValue = float.Parse(values[i][8]);
                        _values[i].Ebn0Value = float.Parse(values[i][9]);
                        _values[i].Mer = float.Parse(values[i][10]);
                        _values[i].BerBeforeViterbi = float.Parse(values[i][11]);
                        _values[i].Per = float.Parse(values[i][12]);
                        if (!yAxisTexts[3].Contains(values[i][3]))
                        {
                            yAxisTexts[3].Add(values[i][3]);
                        }
                        _values[i].OrderOfQAM = values[i][3];
                        if (!yAxisTexts[4].Contains(values[i][4]))
                        {
                            yAxisTexts[4].Add(values[i][4]);
                        }
                        // Pilots is stored as a number: its position in first-seen order. If the
                        // first row read "off", then "off" is 0 and "on" is 1 for every later row.
                        // getValue returns this number as stored and does not look it up in the
                        // caller's list.
                        _values[i].Pilots = yAxisTexts[4].IndexOf(values[i][4]); // [Pilots] = on/off
                        if (!yAxisTexts[5].Contains(values[i][5]))
                        {
                            yAxisTexts[5].Add(values[i][5]);
                        }
                        _values[i].CodeRate = values[i][5];
                        if (!yAxisTexts[6].Contains(values[i][6]))
                        {
                            yAxisTexts[6].Add(values[i][6]);
                        }
                        _values[i].Spectrum = values[i][6];              
                    }
                    else if(_standard == DVB_STANDARD.DVB_STANDARD_DVBS2)
                    { /* Dvb-S2 */
                      /* initialize struct and fill viewable values etc before conversion as with lost packets usually rotations occur */
                        _values[i] = new RfEntry();
                        _values[i].Date = values[i][0];
                        _values[i].Time = values[i][1];
                        if (!yAxisTexts[2].Contains(values[i][2]))
                        {
                            yAxisTexts[2].Add(values[i][2]);
                        }
                        _values[i].Carrier = values[i][2];

                        /* check for carrier lost (contained in screenshot, not necessarily in file) */
                        if (values[i][2] == "Lost")
                        {
                            throw new Exception("Carrier_Lost");
                        }

                        /* clean < and > */
                        for (int j = 7; j <= 13; j++)
                        { /* fix -- only conversion of column 7,8,9,10,11,12,13 foreseen! */
                            if (values[i][j].Substring(0, 1) == "<" ||
                                values[i][j].Substring(0, 1) == ">")
                            {
                                values[i][j] = values[i][j].Substring(1, values[i][j].Length - 1); //remove first char hopefully '<'
                            }
                        }
                        _values[i].Level = float.Parse(values[i][7]);
                        _values[i].C2nValue = float.Parse(values[i][8]);
                        _values[i].Ebn0Value = float.Parse(values[i][9]);
                        _values[i].Mer = float.Parse(values[i][10]);
                        _values[i].BerBeforeLDPC = float.Parse(values[i][11]);
                        _values[i].BerBeforeBCH = float.Parse(values[i][12]);
                        _values[i].Per = float.Parse(values[i][13]);
                        if (!yAxisTexts[3].Contains(values[i][3]))
                        {
                            yAxisTexts[3].Add(values[i][3]);
                        }
                        _values[i].OrderOfQAM = values[i][3];
                        if (!yAxisTexts[4].Contains(values[i][4]))
                        {
                            yAxisTexts[4].Add(values[i][4]);
                        }
                        _values[i].Pilots = yAxisTexts[4].IndexOf(values[i][4]); // [Pilots] = on/off
                        if (!yAxisTexts[5].Contains(values[i][5]))
                        {
                            yAxisTexts[5].Add(values[i][5]);
                        }
                        _values[i].CodeRate = values[i][5];
                        if (!yAxisTexts[6].Contains(values[i][6]))
                        {
                            yAxisTexts[6].Add(values[i][6]);
                        }
                        _values[i].Spectrum = values[i][6];
                    
                    }
                    else if(_standard == DVB_STANDARD.DVB_STANDARD_DVBT)
                    {/* DVB-T */                        
                        /* initialize struct and fill viewable values etc before conversion as with lost packets usually rotations occur */
                        _values[i] = new RfEntry();
                        _values[i].Date = values[i][0];
                        _values[i].Time = values[i][1];
                        if (!yAxisTexts[2].Contains(values[i][2]))
                        {
                            yAxisTexts[2].Add(values[i][2]);
                        }
                        _values[i].Carrier = values[i][2];

                        /* check for carrier lost (contained in screenshot, not necessarily in file) */
                        if (values[i][2] == "Lost")
                        {
                            throw new Exception("Carrier_Lost");
                        }

                        /* clean < and > */
                        for (int j = 10; j <= 14; j++)
                        { /* fix -- only conversion of column 10,11,12,13,14 foreseen! */
                            if (values[i][j].Substring(0, 1) == "<" ||
                                values[i][j].Substring(0, 1) == ">")
                            {
                                values[i][j] = values[i][j].Substring(1, values[i][j].Length - 1); //remove first char hopefully '<'
                            }
                        }
                        // CellId is stored as a float, so getValue returns it directly instead of
                        // mapping it through a text list.
                        _values[i].CellId = float.Parse(values[i][10]);
                        _values[i].Level = float.Parse(values[i][11]);              
                        _values[i].Mer = float.Parse(values[i][12]);
                        _values[i].Ber = float.Parse(values[i][13]);
                        _values[i].Per = float.Parse(values[i][14]);
                        if (!yAxisTexts[3].Contains(values[i][3]))
                        {
                            yAxisTexts[3].Add(values[i][3]);
                        }
                        // Columns 3 to 9 are kept as strings, and getValue maps them to numbers
                        // through the caller's list.
                        _values[i].Agc = values[i][3];
                        if (!yAxisTexts[4].Contains(values[i][4]))
                        {
                            yAxisTexts[4].Add(values[i][4]);
                        }
                        _values[i].Mpeg = values[i][4];
                        if (!yAxisTexts[5].Contains(values[i][5]))
                        {
                            yAxisTexts[5].Add(values[i][5]);
                        }
                        _values[i].OrderOfQAM = values[i][5];
                        if (!yAxisTexts[6].Contains(values[i][6]))
                        {
                            yAxisTexts[6].Add(values[i][6]);
                        }
                        _values[i].FftMode = values[i][6];
                        if (!yAxisTexts[7].Contains(values[i][7]))
                        {
                            yAxisTexts[7].Add(values[i][7]);
                        }
                        _values[i].GuardInterval = values[i][7];
                        if (!yAxisTexts[8].Contains(values[i][8]))
                        {
                            yAxisTexts[8].Add(values[i][8]);
                        }
                        _values[i].CodeRate = values[i][8];
                        if (!yAxisTexts[9].Contains(values[i][9]))
                        {
                            yAxisTexts[9].Add(values[i][9]);
                        }
                        _values[i].Hierarchy = values[i][9];

                        // Decided per row. A 15-field row leaves the extra RfEntry fields
                        // unassigned, while a longer row must reach column 22 or it throws and
                        // lands in NoValues. yAxisTexts reaches index 19 only if the first row had
                        // at least 20 fields.
                        if (values[i].Length > 15)
                        { /* new version of Logs includes more data */
                            if (!yAxisTexts[15].Contains(values[i][15]))
                            {
                                yAxisTexts[15].Add(values[i][15]);
                            }
                            _values[i].RefLock = values[i][15];

                            if (!yAxisTexts[16].Contains(values[i][16]))
                            {
                                yAxisTexts[16].Add(values[i][16]);
                            }
                            _values[i].SidebandPos = values[i][16];

                            if (!yAxisTexts[17].Contains(values[i][17]))
                            {
                                yAxisTexts[17].Add(values[i][17]);
                            }
                            _values[i].TimeSlice = values[i][17];

                            if (!yAxisTexts[18].Contains(values[i][18]))
                            {
                                yAxisTexts[18].Add(values[i][18]);
                            }
                            _values[i].MpeFec = values[i][18];

                            if (!yAxisTexts[19].Contains(values[i][19]))
                            {
                                yAxisTexts[19].Add(values[i][19]);
                            }
                            _values[i].Interleaver = values[i][19];

                            // Columns 20 to 22 are parsed as they stand, without the '<'/'>'
                            // cleaning done for 10 to 14.
                            _values[i].FrequencyOffset = float.Parse(values[i][20]);
                            _values[i].BitrateOffset = float.Parse(values[i][21]);

                            _values[i].BerBeforeViterbi = float.Parse(values[i][22]);
                        }

                    }
                    else if(_standard == DVB_STANDARD.DVB_STANDARD_DVBT2)
                    { /* DVB-T2 */
                        /* initialize struct and fill viewable values etc before conversion as with lost packets usually rotations occur */
                        _values[i] = new RfEntry();
                        _values[i].Date = values[i][0];
                        _values[i].Time = values[i][1];
                        if (!yAxisTexts[2].Contains(values[i][2]))
                        {
                            yAxisTexts[2].Add(values[i][2]);
                        }
                        _values[i].Carrier = values[i][2];

                        /* check for carrier lost (contained in screenshot, not necessarily in file) */
                        if (values[i][2] == "Lost")
                        {
                            throw new Exception("Carrier_Lost");
                        }

                        /* clean < and > */
                        for (int k = 0; k < 4; k++)
                        {
                            /* specify indices of values to clean */
                            int firstCleanIdx, lastCleanIdx;
                            // k picks one range per pass. The default is reached only if the loop
                            // bound grows past the four cases.
                            switch (k)
                            {
                                case 0:
                                    firstCleanIdx = 5;
                                    lastCleanIdx = 6;
                                    break;
                                case 1:
                                    firstCleanIdx = 9;
                                    lastCleanIdx = 10;
                                    break;
                                case 2:
                                    firstCleanIdx = 14;
                                    lastCleanIdx = 18;
                                    break;
                                case 3:
                                    firstCleanIdx = 20;
                                    lastCleanIdx = 21;
                                    break;
                                default:
                                    throw new Exception("Error: Should not be in this case. Idx: " + k);
                            }

                            /* clean currently spec'd values */
                            for (int j = firstCleanIdx; j <= lastCleanIdx; j++)
                            {
                                if (values[i][j].Substring(0, 1) == "<" ||
                                    values[i][j].Substring(0, 1) == ">")
                                {
                                    values[i][j] = values[i][j].Substring(1, values[i][j].Length - 1); //remove first char hopefully '<'
                                }
                            }
                        }


                        // As in the other branches, all numbers are parsed before the text lists
                        // for columns 3 to 19 are extended, so a failing row registers only its
                        // carrier.
                        _values[i].CellId = float.Parse(values[i][6]);
                        _values[i].NetworkId = float.Parse(values[i][5]);
                        _values[i].PLP_ID = float.Parse(values[i][9]);
                        _values[i].PLP_GroupID = float.Parse(values[i][10]);
                        _values[i].Level = float.Parse(values[i][14]);
                        _values[i].Mer = float.Parse(values[i][15]);
                        _values[i].BerBeforeLDPC = float.Parse(values[i][16]);
                        _values[i].LDPC_Iterations = float.Parse(values[i][17]);
                        _values[i].BerBeforeBCH = float.Parse(values[i][18]);
                        _values[i].FrequencyOffset = float.Parse(values[i][20]);
                        _values[i].BitrateOffset = float.Parse(values[i][21]);

                        if (!yAxisTexts[3].Contains(values[i][3]))
                        {
                            yAxisTexts[3].Add(values[i][3]);
                        }
                        _values[i].Agc = values[i][3];
                        if (!yAxisTexts[4].Contains(values[i][4]))
                        {
                            yAxisTexts[4].Add(values[i][4]);
                        }
                        _values[i].Mpeg = values[i][4];
                        if (!yAxisTexts[7].Contains(values[i][7]))
                        {
                            yAxisTexts[7].Add(values[i][7]);
                        }
                        _values[i].FftMode = values[i][7];
                        if (!yAxisTexts[8].Contains(values[i][8]))
                        {
                            yAxisTexts[8].Add(values[i][8]);
                        }
                        _values[i].GuardInterval = values[i][8];

                        if (!yAxisTexts[11].Contains(values[i][11]))
                        {
                            yAxisTexts[11].Add(values[i][11]);
                        }
                        _values[i].OrderOfQAM = values[i][11];
                        if (!yAxisTexts[12].Contains(values[i][12]))
                        {
                            yAxisTexts[12].Add(values[i][12]);
                        }
                        _values[i].PLP_Rotated = values[i][12];
                        if (!yAxisTexts[13].Contains(values[i][13]))
                        {
                            yAxisTexts[13].Add(values[i][13]);
                        }
                        _values[i].CodeRate = values[i][13];

                        if (!yAxisTexts[19].Contains(values[i][19]))
                        {
                            yAxisTexts[19].Add(values[i][19]);
                        }
                        // Column 19 sits between two numeric ranges but is kept as text, so
                        // getValue maps it through the caller's list.
                        _values[i].BB_FramesAfterBCH = values[i][19];

                    }
                    else if(_standard == DVB_STANDARD.DVB_STANDARD_DVBC)
                    { /* DVB-C */
                        /* initialize struct and fill viewable values etc before conversion as with lost packets usually rotations occur */
                        _values[i] = new RfEntry();
                        _values[i].Date = values[i][0];
                        _values[i].Time = values[i][1];
                        if(!yAxisTexts[2].Contains(values[i][2]))
                        {
                            yAxisTexts[2].Add(values[i][2]);
                        }
                        _values[i].Carrier = values[i][2];

                        /* check for carrier lost (contained in screenshot, not necessarily in file) */
                        if (values[i][2] == "Lost")
                        {
                            throw new Exception("Carrier_Lost");
                        }

                        /* clean < and > */
                        for (int j = 5; j <= 9; j++)
                        { /* fix -- only conversion of column 5,6,7,8,9 foreseen! */
                            if (values[i][j].Substring(0, 1) == "<" ||
                                values[i][j].Substring(0, 1) == ">")
                            {
                                values[i][j] = values[i][j].Substring(1, values[i][j].Length-1); //remove first char hopefully '<'
                            }
                        }

                        // Unlike the other branches, the column-3 text is registered before the
                        // numbers are parsed, so a row that fails on a number still adds it.
                        if (!yAxisTexts[3].Contains(values[i][3]))
                        {
                            yAxisTexts[3].Add(values[i][3]);
                        }
                        _values[i].Mpeg = values[i][3];
                        _values[i].SymbolRate = float.Parse(values[i][4]);
                        _values[i].Level = float.Parse(values[i][5]);
                        _values[i].FrequencyOffset = float.Parse(values[i][6]);
                        _values[i].Mer = float.Parse(values[i][7]);
                        _values[i].BerBeforeRs = float.Parse(values[i][8]);
                        _values[i].Per = float.Parse(values[i][9]);
                    }
                    else if(_standard == DVB_STANDARD.DVB_STANDARD_IP)
                    { /* DVB-IP */
                        /* initialize struct and fill viewable values etc before conversion as with lost packets usually rotations occur */
                        _values[i] = new RfEntry();
                        _values[i].Date = values[i][0];
                        _values[i].Time = values[i][1];
                        if (!yAxisTexts[2].Contains(values[i][2]))
                        {
                            yAxisTexts[2].Add(values[i][2]);
                        }
                        _values[i].DataType = values[i][2];

                        _values[i].TsPacketsInIpPacket = float.Parse(values[i][3]);
                        _values[i].DataLength = float.Parse(values[i][4]);
                        _values[i].IpBitRate = float.Parse(values[i][5]);
                        _values[i].TsBitRate = float.Parse(values[i][6]);
                        _values[i].NominalTsBitRate = float.Parse(values[i][7]);
                        _values[i].InterArrivalJitter = float.Parse(values[i][8]);
                        _values[i].MdiDelayFactor = float.Parse(values[i][9]);
                        _values[i].MdiMediaLossRate = float.Parse(values[i][10]);
                    }
                } /* end for all screenshots */
                catch(Exception ex)
                {
                    // Rows are sorted by message only. The exact text "Carrier_Lost" goes to
                    // LostValues; a parse failure, empty cell or short row goes to NoValues.
                    // Either way the loop continues with the next row.
                    if (ex.Message == "Carrier_Lost")
                    {
                        _lostValues.Add(i);
                    }
                    else
                    {
                        _noValues.Add(i);
                    }
                }/* and catch a "no values error" for <NO SIGNAL> contained in a screenshot */
            } /* end of for over all values */

            /* revert number decimal parse culture */
            System.Threading.Thread.CurrentThread.CurrentCulture = currentCI;
            System.Threading.Thread.CurrentThread.CurrentUICulture = currentUICI;
        } /* end setValues */

        /// <summary>
        /// Joins the row's Date and Time text with one space. getValueByDate hands the result to
        /// DateSystem.getDate. Only the upper bound is checked here; a negative index reaches the
        /// array and throws IndexOutOfRangeException.
        /// </summary>
        public string getTimeDate(int index)
        {
            if (_values.Length > index)
            {
                return (_values[index].Date + " " + _values[index].Time);
            }
            else
            {
                throw new Exception("No Rf-Logs for this date");
            }
        }

        /// <summary>
        /// Turns one cell of a row into a double for plotting. Column numbers are the field
        /// positions setValues read under the current standard. Text columns return the position of
        /// the row's text in mapper; numeric columns return the stored float widened to double.
        /// Columns 0 and 1, and any column a standard lacks, throw.
        /// </summary>
        public double getValue(int index, int column, List<string> mapper)
        { /* mapper contains the yAxisTexts for the plotted column!-logging used for exceptions. */
            switch (_standard)
            {
                case DVB_STANDARD.DVB_STANDARD_DVBT:
                    switch(column)
                    {
                        /* case 0, 1: Date //Time should not be invoked*/
                        case 2: /* Carrier */
                            // map_string_to_index throws ArgumentException when mapper is null or
                            // does not hold the row's text, for example when it is the list of a
                            // different column.
                            return map_string_to_index(_values[index].Carrier,mapper);
                        case 3: /* AGC */
                            return map_string_to_index(_values[index].Agc, mapper);
                        case 4: /* Mpeg */
                            return map_string_to_index(_values[index].Mpeg, mapper);
                        case 5: /* OrderOfQAM ("Order Of QAM" in DMV logs) */
                            return map_string_to_index(_values[index].OrderOfQAM, mapper);
                        case 6: /* FftMode */
                            return map_string_to_index(_values[index].FftMode, mapper);
                        case 7: /* GuardInterval */
                            return map_string_to_index(_values[index].GuardInterval, mapper);
                        case 8: /* CodeRate */
                            return map_string_to_index(_values[index].CodeRate, mapper);
                        case 9: /* Hierarchy */
                            return map_string_to_index(_values[index].Hierarchy, mapper);
                        case 10: /* CellId */
                            return _values[index].CellId;
                        case 11: /* Level */
                            return _values[index].Level;
                        case 12: /* Mer */
                            return _values[index].Mer;
                        case 13: /* Ber */
                            return _values[index].Ber;
                        case 14: /* Per */
                            return _values[index].Per;
                        case 15: /* RefLock */
                            // Columns 15 to 22 exist only in longer DVB-T rows. For rows with 15
                            // fields, setValues never assigned these entries.
                            return map_string_to_index(_values[index].RefLock, mapper);
                        case 16: /* SidebandPos */
                            return map_string_to_index(_values[index].SidebandPos, mapper);
                        case 17: /* TimeSlice */
                            return map_string_to_index(_values[index].TimeSlice, mapper);
                        case 18: /* MpeFec */
                            return map_string_to_index(_values[index].MpeFec, mapper);
                        case 19: /* Interleaver */
                            return map_string_to_index(_values[index].Interleaver, mapper);
                        // Case 21 is listed before 20. The order of case labels has no effect on
                        // which one is chosen.
                        case 21: /* BitrateOffset */
                            return _values[index].BitrateOffset;
                        case 20: /* FrequencyOffset */
                            return _values[index].FrequencyOffset;  
                        case 22: /* BER_Before_VITERBI */
                            return _values[index].BerBeforeViterbi;
                        default:
                            // The message includes the enum member's name, such as
                            // "DVB_STANDARD_DVBT", because string concatenation calls ToString on
                            // the enum.
                            throw new Exception("This column is not supported in the standard " + _standard);                    
                    }
                case DVB_STANDARD.DVB_STANDARD_DVBT2:
                    switch (column)
                    {
                        /* case 0, 1: Date //Time should not be invoked*/
                        case 2: /* Carrier */
                            return map_string_to_index(_values[index].Carrier, mapper);
                        case 3: /* AGC */
                            return map_string_to_index(_values[index].Agc, mapper);
                        case 4: /* Mpeg */
                            return map_string_to_index(_values[index].Mpeg, mapper);
                        case 5: /* NetworkId */
                            return _values[index].NetworkId;
                        case 6: /* CellId */
                            return _values[index].CellId;
                        case 7: /* FftMode */
                            return map_string_to_index(_values[index].FftMode, mapper);
                        case 8: /* GuardInterval */
                            return map_string_to_index(_values[index].GuardInterval, mapper);
                        case 9: /* PLP_ID */
                            return _values[index].PLP_ID;
                        case 10: /* PLP_GroupID */
                            return _values[index].PLP_GroupID;
                        case 11: /* OrderOfQAM ("Order Of QAM" in DMV logs) */
                            return map_string_to_index(_values[index].OrderOfQAM, mapper);
                        case 12: /* PLP_Rotated */
                            return map_string_to_index(_values[index].PLP_Rotated, mapper);
                        case 13: /* CodeRate */
                            return map_string_to_index(_values[index].CodeRate, mapper);
                        case 14: /* Level */
                            return _values[index].Level;
                        case 15: /* Mer */
                            return _values[index].Mer;
                        case 16: /* BER Before LDPC */
                            return _values[index].BerBeforeLDPC;
                        case 17: /* LDPC_Iterations */
                            return _values[index].LDPC_Iterations;
                        case 18: /* BER Before BCH */
                            return _values[index].BerBeforeBCH;
                        case 19: /* BB_FramesAfterBCH */
                            return map_string_to_index(_values[index].BB_FramesAfterBCH, mapper);
                        case 20: /* FrequencyOffset */
                            return _values[index].FrequencyOffset;
                        case 21: /* BitrateOffset */
                            return _values[index].BitrateOffset;
                        default:
                            throw new Exception("This column is not supported in the standard " + _standard);
                    }
                case DVB_STANDARD.DVB_STANDARD_DVBS:
                    switch (column)
                    {     
                        /* Date and Time (column 0,1) shouldn't be used numerically */
                        case 2: /* Carrier */
                            return map_string_to_index(_values[index].Carrier, mapper);
                        case 3: /* OrderOfQAM ("Order Of QAM" in DMV logs) */
                            return map_string_to_index(_values[index].OrderOfQAM, mapper);
                        case 4: /* Pilots - returns just on or off as defined in order vector Pilots = "on";"off" */
                            // Returns the number setValues derived from first-seen order and
                            // ignores mapper, so it agrees with mapper only if mapper lists the
                            // texts in that same order.
                            return _values[index].Pilots;
                        case 5: /*Code Rate */
                            return map_string_to_index(_values[index].CodeRate, mapper);
                        case 6: /* Spectrum */
                            return map_string_to_index(_values[index].Spectrum, mapper);
                        case 7: /* Level */
                            return _values[index].Level;
                        case 8: /* C2n */
                            return _values[index].C2nValue;
                        case 9: /*EbN0/Ja(dB) */
                            return _values[index].Ebn0Value;
                        case 10: /*Mer */
                            return _values[index].Mer;
                        case 11: /*BER before Viterbi */
                            return _values[index].BerBeforeViterbi;
                        case 12: /*PER */
                            return _values[index].Per;
                        default:
                            throw new Exception("This column is not supported in the standard " + _standard);
                    }
                case DVB_STANDARD.DVB_STANDARD_DVBS2:
                    switch (column)
                    {
                        /* Date and Time (column 0,1) shouldn't be used numerically */
                        case 2: /* Carrier */
                            return map_string_to_index(_values[index].Carrier, mapper);
                        case 3: /* OrderOfQAM ("Order Of QAM" in DMV logs) */
                            return map_string_to_index(_values[index].OrderOfQAM, mapper);
                        case 4: /* Pilots - returns just on or off as defined in order vector Pilots = "on";"off" */
                            return _values[index].Pilots;
                        case 5: /*Code Rate */
                            return map_string_to_index(_values[index].CodeRate, mapper);
                        case 6: /* Spectrum */
                            return map_string_to_index(_values[index].Spectrum, mapper);
                        case 7: /*Level */
                            return _values[index].Level;
                        case 8: /*C2n */
                            return _values[index].C2nValue;
                        case 9: /*EbN0/Ja(dB) */
                            return _values[index].Ebn0Value;
                        case 10: /*Mer */
                            return _values[index].Mer;
                        case 11: /*BER before LDPC */
                            return _values[index].BerBeforeLDPC;
                        case 12: /* BER before BCH */
                            return _values[index].BerBeforeBCH;
                        case 13: /* PER */
                            return _values[index].Per;
                        default:
                            throw new Exception("This column is not supported in the standard " + _standard);
                    }
                case DVB_STANDARD.DVB_STANDARD_DVBC:
                    switch (column)
                    {
                        /* Date and Time (column 0,1) shouldn't be used numerically */
                        case 2: /* Carrier */
                            return map_string_to_index(_values[index].Carrier, mapper);
                        case 3: /* Mpeg */
                            return map_string_to_index(_values[index].Mpeg, mapper);
                        case 4: /*SymbolRate */
                            return _values[index].SymbolRate;
                        case 5: /*Level */
                            return _values[index].Level;
                        case 6: /*Frequency Offset */
                            return _values[index].FrequencyOffset;
                        case 7: /*Mer */
                            return _values[index].Mer;
                        case 8: /*Ber Before RS */
                            return _values[index].BerBeforeRs;
                        case 9: /*PER */
                            return _values[index].Per;
                        default:
                            throw new Exception("This column is not supported in the standard " + _standard);
                    }
                case DVB_STANDARD.DVB_STANDARD_IP:
                    switch(column)
                    {
                        /*Date and Time shouldn't be evaluated numerically, still have to be in columns 0,1 */
                        case 2: /*Data Type */
                            // Column 2 is the data type here, registered in yAxisTexts[2] the same
                            // way carriers are for the other standards.
                            return map_string_to_index(_values[index].DataType, mapper);
                        case 3: /*Ts Packets in Ip Packet */
                            return _values[index].TsPacketsInIpPacket;
                        case 4: /*Data Length */
                            return _values[index].DataLength;
                        case 5: /*IP bit Rate */
                            return _values[index].IpBitRate;
                        case 6:/*Ts bit Rate */
                            return _values[index].TsBitRate;
                        case 7: /*Nominal Ts Bit Rate */
                            return _values[index].NominalTsBitRate;
                        case 8: /*Inter Arrival jitter */
                            return _values[index].InterArrivalJitter;
                        case 9: /*Mdi Delay Factor */
                            return _values[index].MdiDelayFactor;
                        case 10: /*Mdi Media Loss Rate */
                            return _values[index].MdiMediaLossRate;
                        default:
                            throw new Exception("This column is not supported in the standard " + _standard);
                    }
                default:
                    // Reached for DVB_STANDARD_UNDEF.
                    throw new Exception("Not supported standard.");
            } /* end switch standard */
        } /* end getValue */

		/// <summary>
		/// Finds the row nearest to date, scanning forward from start, and returns that row's value
		/// for column. Rows are assumed to be in ascending time order: the scan stops at the first
		/// row later than date. success becomes true only when two neighbouring rows bracket date;
		/// otherwise the result is 0. last_start receives the row where the match was found, so a
		/// caller stepping through increasing dates can pass it back as start.
		/// </summary>
		public double getValueByDate(DateTime date, int column, int start, List<string> mapper, out int last_start, out bool success)
		{
			DateSystem ds = new DateSystem();
			double result = 0;
			bool end = false;
			success = false;
			last_start = start;

			try
			{
				// The outer loop checks the bound only between blocks of 30 rows, and the inner
				// loop advances i itself. The last row brackets only its own time; reading row i
				// past the end throws, the catch returns 0, and success stays false.
				for(int i = start; i < _values.Length; )
				{
					for(int j=i+30; i<j; i++)
					{
						// Both timestamps are recomputed for each row, so every step converts two
						// date strings.
						long tickCounter1 = ds.getDate(getTimeDate(i)).Ticks;
						long tickCounter2 = (i + 1 < _values.Length) ? ds.getDate(getTimeDate(i+1)).Ticks : tickCounter1 + 1;
						
						// If the row examined is already later than date, date falls before it,
						// and the search ends with success false and a result of 0.
						if(date.Ticks < tickCounter1)
						{
							end = true;
							break;
						}

						// Row i and its successor bracket date, start inclusive, end exclusive.
						if((tickCounter1 <= date.Ticks) && (tickCounter2 > date.Ticks))
						{
							// Picks the nearer of the two rows, and a tie goes to row i. For rows
							// at 10:00:00 and 10:00:10: date 10:00:04 gives 4 s against 6 s, so
							// row i; at 10:00:05 it is 5 against 5, still row i; at 10:00:06 it is
							// row i+1.
							if((date.Ticks-tickCounter1)<=(tickCounter2-date.Ticks))
							{
								result = getValue(i,column, mapper);
							}
							else
							{
								result = getValue(i+1,column, mapper);
							}
							end = true;
							success = true;
							// last_start is i even when row i+1 supplied the value, so the next
							// scan re-checks the same pair first.
							last_start = i;
							break;
						}
					}
					if(end) break;
				}
			}
			catch
			{
				// Any exception, from getTimeDate, getValue or the date conversion, ends the
				// search here. success is still false because it is set only after getValue
				// returns, and last_start is still start.
				result = 0;
			}

			return result;
		} /* end getValueByDate */

        /// <summary>
        /// Sets the standard directly from a name, the inverse of getStandard. The header is left
        /// untouched, so this can override what setHeaderFromString detected. Names must match
        /// exactly, including case; anything else throws and leaves the previous standard in place.
        /// </summary>
        internal void setStandard(string standard)
        {
            switch (standard)
            {
                case "DVB-T": _standard = DVB_STANDARD.DVB_STANDARD_DVBT; break;
                case "DVB-T2": _standard = DVB_STANDARD.DVB_STANDARD_DVBT2; break;
                case "DVB-S": _standard = DVB_STANDARD.DVB_STANDARD_DVBS; break;
                case "DVB-S2": _standard = DVB_STANDARD.DVB_STANDARD_DVBS2; break;
                case "DVB-C": _standard = DVB_STANDARD.DVB_STANDARD_DVBC; break;
                case "IP": _standard = DVB_STANDARD.DVB_STANDARD_IP; break;
                case "Undefined": _standard = DVB_STANDARD.DVB_STANDARD_UNDEF; break;
                default: throw new Exception("Could not identify a standard");
            }
        }

        /* Get index of match in string mapping vector */
        internal double map_string_to_index(string key, List<string> mapper)
        {
            // Returns key's position in mapper as a double: with mapper {"A","B","C"} and key "B"
            // the result is 1. Matching is exact string equality, so a text that differs only in
            // case or spacing is not found, and if a text appears twice its first position is
            // returned.
            if(mapper == null)
            {
                throw new ArgumentException("No mapper given!");
            }
            int idx = mapper.IndexOf(key);
            if (idx != -1)
            {
                return idx;
            }
            else
            {
                throw new ArgumentException("key value not contained in map!");
            }
        } /* end map_string_to_index */
	}
}
