namespace DvmCvsViewer
{
    /// <summary>
    /// The Cable entries are considered.
    /// This enumeration is the graph data entry type for C for the graphic export. The columns of importance are defined here.
    /// </summary>
    public enum DVBC_COLUMN
    {
        DATE = 0,
        TIME,
        CARRIER,
        MPEG,
        SYMBOL_RATE,
        LEVEL,
        FREQUENCY_OFFSET,
        MER,
        BER_BEFORE_RS,
        PER
    }
    /// <summary>
    /// The IP entries are considered.
    /// </summary>
    public enum DVBI_COLUMN
    {
        DATE = 0,
        TIME,
        DATA_TYPE,
        TS_PACKETS_IN_IP_PACKET,
        DATA_LENGTH,
        IP_BIT_RATE,
        TS_BIT_RATE,
        NOMINAL_TS_BIT_RATE,
        INTER_ARRIVAL_JITTER,
        MDI_DELAY_FACTOR,
        MDI_MEDIA_LOSS_RATE
    }
    /// <summary>
    /// The S2 Satellite entries are considered.
    /// </summary>
    public enum DVBS2_COLUMN
    {
        DATE = 0,
        TIME,
        CARRIER,
        ORDER_OF_QAM,
        PILOTS,
        CODE_RATE,
        SPECTRUM,
        LEVEL,
        C2N_VALUE,
        EBN0_VALUE,
        MER,
        BER_BEFORE_LDPC,
        BER_BEFORE_BCH,
        PER
    }
    /// <summary>
    /// The Satellite entries are considered.
    /// </summary>
    public enum DVBS_COLUMN
    {
        DATE = 0,
        TIME,
        CARRIER,
        CONSTELLATION,
        PILOTS,
        CODE_RATE,
        SPECTRUM,
        LEVEL,
        C2N_VALUE,
        EBN0_VALUE,
        MER,
        BER_BEFORE_VITERBI,
        PER
    }
    /// <summary>
    /// The T2 entries are considered. This enumeration is the graph data entry type for T2 for the graphic export.
    /// The columns of importance are defined here.
    /// </summary>
    public enum DVBT2_COLUMN
    {
        DATE = 0,
        TIME,
        CARRIER,
        AGC,
        MPEG,
        NETWORK_ID,
        CELL_ID,
        FFT,
        GUARD_INTERVALL,
        PLP_ID,
        PLP_GROUP_ID,
        PLP_CONSTELLATION,
        PLP_ROTATED,
        PLP_CODE_RATE,
        LEVEL,
        MER,
        BER_BEFORE_LDPC,
        LDPC_ITERATIONS,
        BER_BEFORE_BCH,
        BB_FRAMES_AFTER_BCH,
        FREQUENCY_OFFSET,
        BITRATE_OFFSET
    }
    /// <summary>
    /// The T entries are considered. This enumeration is the graph data entry type for T for the graphic export.
    /// The columns of importance are defined here.
    /// </summary>
    public enum DVBT_COLUMN
    {
        DATE = 0,
        TIME,
        CARRIER,
        AGC,
        MPEG,
        CONSTELLATION,
        FFT_MODE,
        GUARD_INTERVALL,
        CODE_RATE,
        HIERARCHY,
        CELL_ID,
        LEVEL,
        MER,
        BER,
        PER,
        REF_LOCK,
        SIDEBAND_POS,
        TIME_SLICE,
        MPE_FEC,
        INTERLEAVER,
        FREQUENCY_OFFSET,
        BITRATE_OFFSET,
        BER_BEFORE_VITERBI
    }
}
