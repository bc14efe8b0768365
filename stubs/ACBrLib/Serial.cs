// Stands in for ACBrLib (ACBrLib.Core.Serial and ACBrLib.Core.DFe): the serial port and TLS
// settings, named as the ini files and the database spell them.
namespace ACBrLib.Core.Serial
{
    public enum SerialBaud
    {
        bd110 = 110, bd300 = 300, bd600 = 600, bd1200 = 1200, bd2400 = 2400, bd4800 = 4800, bd9600 = 9600,
        bd14400 = 14400, bd19200 = 19200, bd38400 = 38400, bd56000 = 56000, bd57600 = 57600, bd115200 = 115200,
        bd128000 = 128000, bd230400 = 230400, bd256000 = 256000, bd460800 = 460800, bd921600 = 921600
    }

    public enum SerialDataBits
    {
        db5 = 5, db6 = 6, db7 = 7, db8 = 8
    }

    public enum SerialParity
    {
        pNone, pOdd, pEven, pMark, pSpace
    }

    public enum SerialStopBytes
    {
        s1, s1eMeio, s2
    }

    public enum SerialHandShake
    {
        Nenhum, XON_XOFF, RTS_CTS, DTR_DSR,
        hsNenhum = Nenhum, hsXON_XOFF = XON_XOFF, hsRTS_CTS = RTS_CTS, hsDTR_DSR = DTR_DSR
    }

    public class DeviceConfig
    {
        public SerialBaud Baud { get; set; } = SerialBaud.bd9600;
        public SerialDataBits Data { get; set; } = SerialDataBits.db8;
        public SerialParity Parity { get; set; } = SerialParity.pNone;
        public SerialStopBytes Stop { get; set; } = SerialStopBytes.s1;
        public SerialHandShake HandShake { get; set; } = SerialHandShake.Nenhum;
        public bool HardFlow { get; set; }
        public bool SoftFlow { get; set; }
        public int MaxBandwidth { get; set; }
        public int SendBytesCount { get; set; }
        public int SendBytesInterval { get; set; }
    }
}

namespace ACBrLib.Core.DFe
{
    public enum SSLType
    {
        LT_all, LT_SSLv2, LT_SSLv3, LT_TLSv1, LT_TLSv1_1, LT_TLSv1_2, LT_SSHv2
    }

    public enum SSLHttpLib
    {
        httpNone, httpWinINet, httpWinHttp, httpOpenSSL, httpIndy
    }
}
