/// <summary>
/// Audio format tags with their numeric codes.
/// </summary>
public enum WAVE_FORMAT
{
    UNKNOWN = 0x0000, /* Microsoft Corporation */
    PCM = 0x0001, /* Microsoft Corporation */
    ADPCM = 0x0002, /* Microsoft Corporation */
    IMA_ADPCM = 0x0011, /*  Intel Corporation  */
}
