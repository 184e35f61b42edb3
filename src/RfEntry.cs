/*
 * Holds the column values of one record in a flat class, with fields grouped by delivery system.
 * Every property passes straight through to its private field with no parsing, conversion or
 * checks, so whatever a caller assigns is stored as is. Text columns are kept as strings and
 * numeric columns as floats. Nothing is initialised, so unset strings read as null and unset
 * floats read as 0. An unset float therefore cannot be told apart from a measured zero.
 */
namespace DvmCvsViewer {
   /// <summary>
   /// contains data of exactly one CSV-line
   /// </summary>
   class RfEntry
   {
      // Common values for all delivery systems

      private string _date;
      /// <summary>
      /// Date and time are separate strings, not a DateTime, so a caller must convert them before
      /// sorting or doing arithmetic on them.
      /// </summary>
      private string _time;
      private string _carrier;

      /// <summary>
      /// Stored as text rather than a number, so non-numeric content is kept verbatim.
      /// </summary>
      private string _orderOfQAM;

      /// <summary>
      /// Held as a float although it sits among the text columns; like every float here it reads 0
      /// until set.
      /// </summary>
      private float _pilots;
      /// <summary>
      /// Setters store the value unchanged and accept null, empty or untrimmed text.
      /// </summary>
      public string Date { get { return this._date; } set { this._date = value; } }
      public string Time { get { return this._time; } set { this._time = value; } }
      public string Carrier { get { return this._carrier; } set { this._carrier = value; } }
      public string OrderOfQAM { get { return this._orderOfQAM; } set { this._orderOfQAM = value; } }
      public float Pilots { get { return this._pilots; } set { this._pilots = value; } }

      // DVB-S/DVB-S2 specific

      private string _codeRate;

      private string _spectrum;

      /// <summary>
      /// As a float this holds whole numbers exactly only up to 16,777,216; assigning 16,777,217
      /// reads back as 16,777,216.
      /// </summary>
      private float _fecFrame;
      public string CodeRate { get { return this._codeRate; } set { this._codeRate = value; } }

      public string Spectrum { get { return this._spectrum; } set { this._spectrum = value; } }
      public float FecFrame { get { return this._fecFrame; } set { this._fecFrame = value; } }

		// Value(s) that apply both for Satellite and Cable
		
		private float _symbolRate;
      
      /// <summary>
      /// Floats keep about seven significant digits, so a level assigned as 123.456789 reads back
      /// as about 123.45679.
      /// </summary>
      private float _level;

      private float _frequencyOffset;

      private float _c2nValue;

		private float _ebn0Value;

      private float _mer;

      /// <summary>
      /// Normal floats reach down to about 1.2e-38, so a tiny reading such as 2.5e-9 is stored
      /// without underflow, though only to about seven digits.
      /// </summary>
      private float _berBeforeLDPC;

      private float _berBeforeBCH;

      private float _berAfterBCH;

      private float _berBeforeViterbi;

      private float _berAfterViterbi;

      private float _berBeforeRs;

      /// <summary>
      /// These setters accept any float, including NaN or infinity, and nothing clamps rates or
      /// ratios to a range.
      /// </summary>
      private float _per;
      public float SymbolRate { get { return this._symbolRate; } set { this._symbolRate = value; } }
      public float Level { get { return this._level; } set { this._level = value; } }
      public float FrequencyOffset { get { return this._frequencyOffset; } set { this._frequencyOffset = value; } }
      public float C2nValue { get { return this._c2nValue; } set { this._c2nValue = value; } }
      public float Ebn0Value { get { return this._ebn0Value; } set { this._ebn0Value = value; } }
      public float Mer { get { return this._mer; } set { this._mer = value; } }
      public float BerBeforeLDPC { get { return this._berBeforeLDPC; } set { this._berBeforeLDPC = value; } }
      public float BerBeforeBCH { get { return this._berBeforeBCH; } set { this._berBeforeBCH = value; } }
      public float BerAfterBCH { get { return this._berAfterBCH; } set { this._berAfterBCH = value; } }
      public float BerBeforeViterbi { get { return this._berBeforeViterbi; } set { this._berBeforeViterbi = value; } }
      public float BerAfterViterbi { get { return this._berAfterViterbi; } set { this._berAfterViterbi = value; } }
      public float BerBeforeRs { get { return this._berBeforeRs; } set { this._berBeforeRs = value; } }
      public float Per { get { return this._per; } set { this._per = value; } }

      // DVB-T/DVB-T2/DVB-C specific
              
      private string _agc;

      private string _mpeg;

      private float _ber;

      private string _fftMode;

      private string _guardInterval;

      private string _hierarchy;

      /// <summary>
      /// Identifier stored as a float, which is exact only for whole numbers up to 16,777,216.
      /// </summary>
      private float _cellId;
      public string Agc { get { return this._agc; } set { this._agc = value; } }
      public string Mpeg { get { return this._mpeg; } set { this._mpeg = value; } }
      public float Ber { get { return this._ber; } set { this._ber = value; } }
      public string FftMode { get { return this._fftMode; } set { this._fftMode = value; } }
      public string GuardInterval { get { return this._guardInterval; } set { this._guardInterval = value; } }
      public string Hierarchy { get { return this._hierarchy; } set { this._hierarchy = value; } }
      public float CellId { get { return this._cellId; } set { this._cellId = value; } }

      // DVB-IP specific

      private string _dataType;

      /// <summary>
      /// A small whole-number count such as 7 is stored exactly as 7.0f, because it fits the float
      /// mantissa.
      /// </summary>
      private float _tsPacketsInIpPacket;

      private float _dataLength;

      private float _ipBitRate;

      private float _tsBitRate;

      private float _nominalTsBitRate;

      private float _interArrivalJitter;

      private float _mdiDelayFactor;

      private float _mdiMediaLossRate;

      /// <summary>
      /// No property checks another, so TsBitRate may be set above or below NominalTsBitRate
      /// without affecting either.
      /// </summary>
      public string DataType { get { return this._dataType; } set { this._dataType = value; } }
      public float TsPacketsInIpPacket { get { return this._tsPacketsInIpPacket; } set { this._tsPacketsInIpPacket = value; } }
      public float DataLength { get { return this._dataLength; } set { this._dataLength = value; } }
      public float IpBitRate { get { return this._ipBitRate; } set { this._ipBitRate = value; } }
      public float TsBitRate { get { return this._tsBitRate; } set { this._tsBitRate = value; } }
      public float NominalTsBitRate { get { return this._nominalTsBitRate; } set { this._nominalTsBitRate = value; } }
      public float InterArrivalJitter { get { return this._interArrivalJitter; } set { this._interArrivalJitter = value; } }
      public float MdiDelayFactor { get { return this._mdiDelayFactor; } set { this._mdiDelayFactor = value; } }
      public float MdiMediaLossRate { get { return this._mdiMediaLossRate; } set { this._mdiMediaLossRate = value; } }

      // DVB-T/DVB-T2 bitrate offset

      private float _bitrateOffset;
      public float BitrateOffset { get { return this._bitrateOffset; } set { this._bitrateOffset = value; } }

      // DVB-T specific additions

      private string _refLock;

      private string _sidebandPos;

      private string _timeSlice;

      private string _mpeFec;

      private string _interleaver;

      public string RefLock { get { return this._refLock; } set { this._refLock = value; } }
      public string SidebandPos { get { return this._sidebandPos; } set { this._sidebandPos = value; } }
      public string TimeSlice { get { return this._timeSlice; } set { this._timeSlice = value; } }
      public string MpeFec { get { return this._mpeFec; } set { this._mpeFec = value; } }
      public string Interleaver { get { return this._interleaver; } set { this._interleaver = value; } }

      // DVB-T2 specific additions

      private float _NetworkId;

      private float _PLP_ID;

      private float _PLP_GroupID;

      private string _PLP_Rotated;

      /// <summary>
      /// Kept as a float, so a fractional value such as 2.5 is accepted as assigned.
      /// </summary>
      private float _LDPC_Iterations;

      /// <summary>
      /// Stored as a string, so a caller must parse it before any numeric use.
      /// </summary>
      private string _BB_FramesAfterBCH;

      public float NetworkId { get { return this._NetworkId; } set { this._NetworkId = value; } }
      public float PLP_ID { get { return this._PLP_ID; } set { this._PLP_ID = value; } }
      public float PLP_GroupID { get { return this._PLP_GroupID; } set { this._PLP_GroupID = value; } }
      public string PLP_Rotated { get { return this._PLP_Rotated; } set { this._PLP_Rotated = value; } }
      public float LDPC_Iterations { get { return this._LDPC_Iterations; } set { this._LDPC_Iterations = value; } }
      public string BB_FramesAfterBCH { get { return this._BB_FramesAfterBCH; } set { this._BB_FramesAfterBCH = value; } }
   }
}
