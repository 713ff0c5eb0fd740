/*
 * Wraps two native libraries, DataLink and UltrasoundFC, so a transmit board can be opened,
 * clocked and driven from managed code through one TXtools object. ConncectBd creates the native
 * handle held in pph and, only if the data link reports ready, configures the LMK clock IC before
 * marking the object connected. The other members are setup and firing calls that each check pph,
 * call one or more native functions, then store GetErrorCode in nErrorCode. SetupBeamFormer should
 * run before the channel setup calls, because it sets the pattern length they use to read pattern
 * strings.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace FC_TIComponents
{
#region DLL define...

/// <summary>
/// Per-channel beam settings; the delay, duty and pattern fields correspond to SetupCHBeamFormer's
/// arguments.
/// </summary>
[Serializable]
public struct BeamDelay
{
    public UInt64   lDelay;
    public string   sPattern;
	public UInt16	cPhaseDelay;
	public UInt16	cPhaseDelayKind;
};
/// <summary>
/// Serializable group of board-wide beamformer settings whose fields match SetupBeamFormer's
/// parameters, plus one BeamDelay per channel in CHBeam.
/// </summary>
[Serializable]
public struct BeamFormProfile
{
    public bool     bCCK;
    public bool     bFireStatus;
    public bool     bPllEn;
    public bool     bInvFire;
    public bool     bPllSelect;
    public UInt32   nPatternLen;
    public UInt32   nPatternLen2;
    public UInt32   PllDiv;
    public float    PllFreq;
    public  BeamDelay[] CHBeam;
};

/// <summary>
/// Byte-packed sequential layout with the serial inlined as 32 signed bytes, so it is passed by ref
/// to Datalink_GetDeviceInfo and Ultrasound_TX_Construct as one flat native block. Its fields are
/// private, so managed code cannot read them back.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct DEVICE_INFO
{
    private UInt32 u32DeviceIdx;
    private UInt32 u32DeviceType;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
    private SByte[] u32DeviceSerial;
}

#endregion

	/// <summary>
	/// Holds one native transmit handle per instance; every wrapper that takes the handle does
	/// nothing when pph is IntPtr.Zero.
	/// </summary>
	public class TXtools
	{
		/// <summary>
		/// Static, so every TXtools instance shares the last value written by SetupBeamFormer: 1
		/// when bPllSelect is true, otherwise 0.
		/// </summary>
		public static int PllSelect = 1;// External
		/// <summary>
		/// Static board model; it starts at 10000 and CheckBoard overwrites it.
		/// </summary>
		public static UInt32 uBoardId = 10000;

        /// <summary>
        /// Number of pattern characters read by the channel setup methods; it stays 4 until
        /// SetupBeamFormer copies in iPatternLen2.
        /// </summary>
        private UInt32 nPattLen = 4;
        public bool         bConnected;
		/// <summary>
		/// Native handle from TX_Construct; IntPtr.Zero means there is no open board.
		/// </summary>
		private IntPtr		pph;
		/// <summary>
		/// Overwritten with GetErrorCode after each sequence of native calls.
		/// </summary>
		private UInt32		nErrorCode;

#region DLL Import...

        [DllImport("DataLink", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 Datalink_GetNumOfDevice();
        [DllImport("DataLink", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 Datalink_GetDeviceInfo(UInt32 u32DevIdx, ref DEVICE_INFO pDeviceInfo);

        [DllImport("UltrasoundFC", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 GetErrorCode(IntPtr ph);
        [DllImport("UltrasoundFC", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr Ultrasound_TX_Construct(ref DEVICE_INFO pDeviceInfo, char[] szFPGABitFName);
        [DllImport("UltrasoundFC", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		public static extern IntPtr TX_Construct(string szFPGABitFName);
        [DllImport("UltrasoundFC", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		public static extern void TX_Destruct(IntPtr ph);
        [DllImport("UltrasoundFC", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void Ultrasound_TX_Destruct(IntPtr ph);
        /// <summary>
        /// With no MarshalAs on them, bool return values in these imports are marshalled as a
        /// 4-byte Win32 BOOL.
        /// </summary>
        [DllImport("UltrasoundFC", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool IsDataLinkReady(IntPtr ph);
        [DllImport("UltrasoundFC", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ResetLMKIC(IntPtr ph, UInt32 u16ICIndex);
        [DllImport("UltrasoundFC", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool SetLMKClkOutFreg(IntPtr ph, UInt32 u16ICIndex, UInt32 u16ClkOutIndex, float fClkFreqMhz);
        [DllImport("UltrasoundFC", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool SetLMKMainFreg(IntPtr ph, UInt32 u16ICIndex, float fClkFreqMhz);
        [DllImport("UltrasoundFC", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool EnableLMKOutput(IntPtr ph, UInt32 u16ICIndex);
        [DllImport("UltrasoundFC", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool SynchronizeLMKOutput(IntPtr ph, UInt32 u16ICIndex);
        /// <summary>
        /// Receives the address of a single UInt16 together with a length, so the native side reads
        /// through that pointer.
        /// </summary>
        [DllImport("UltrasoundFC", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void ConfigureTRSOutput(IntPtr ph, ref UInt16 pu16CtlData, UInt16 u16DataLength);
        [DllImport("UltrasoundFC", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void ConfigureAllTRSOutput(IntPtr ph, Boolean bEnableOutput);
        [DllImport("UltrasoundFC", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool SetBFPLLInputMode(IntPtr ph, UInt32 u16ICIndex, UInt32 nPLLInMode);
        [DllImport("UltrasoundFC", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ConfigBFNormalOutput(IntPtr ph, UInt32 u16ICIndex, float fOutputFreqMhz, UInt32 nPatLen, bool bEnableInvFire, bool bEnablePLL);
        [DllImport("UltrasoundFC", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool SetBFDlyProfile(IntPtr ph, UInt32 u16ICIndex, UInt32 u16ChIndex, float fDlyNanoSec, UInt32 nDutyCtlType, float fDutyDlyNanoSec);
        [DllImport("UltrasoundFC", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool SetBFPulsePattern(IntPtr ph, UInt32 u16ICIndex, UInt32 u16ChIndex, UInt32 nPatpart, UInt64 u64PulsePattern);
        [DllImport("UltrasoundFC", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool SwitchBFOutput(IntPtr ph, bool bEnableFiring, bool bTimerMode, UInt32 u16OnTime, UInt32 u16OffTime);
        [DllImport("UltrasoundFC", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ResetBFController(IntPtr ph, int bResetPinStatus);
        [DllImport("UltrasoundFC", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ConfigBFCWOutput(IntPtr ph, UInt32 u16ICIndex, float fOutputFreqMhz, UInt32 nPatLen, bool bEnableInvFire, bool bEnablePLL);
        [DllImport("UltrasoundFC", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool SetAllBFPulsePattern(IntPtr ph, UInt32 u16ICIndex, UInt32 nPatpart, UInt64 u64PulsePattern);
        [DllImport("UltrasoundFC", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool SetPSRMaxCurrentMode(IntPtr ph, bool bMaxCurrentMode);
        [DllImport("UltrasoundFC", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ConfigureAllPSROutput(IntPtr ph, bool bEnableOutput);
        [DllImport("UltrasoundFC", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ConfigurePSROutput(IntPtr ph, UInt32 u16PulserIndex, bool bEnableOutput);
        [DllImport("UltrasoundFC", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool SetBFDlyProfileReg(IntPtr ph, UInt32 u16ICIndex, UInt32 u16ChIndex, UInt32 u32DlyProfile);
        [DllImport("UltrasoundFC", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool GetTXBoardModel(out UInt32 u32BoardModel);

#endregion

        /// <summary>
        /// Only clears fields; releasing a live handle is done by Disconnect, which calls
        /// TX_Destruct.
        /// </summary>
        public void InitTxtools()
		{
			bConnected	= false;
			pph			= IntPtr.Zero;
			nErrorCode	= 0;
        }

        /// <summary>
        /// user32 imports for getting a window's system menu and appending an item to it.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int GetSystemMenu(int hwnd, int bRevert);//get system menu  
        [DllImport("user32.dll")]
        public static extern int AppendMenu(int hMenu, int Flagsw, int IDNewItem, string lpNewItem);//add menu row  

        /// <summary>
        /// GetTXBoardModel takes no handle, so this works before ConncectBd.
        /// </summary>
        public UInt32 CheckBoard()
        {
            UInt32 uid;
            bool ret = GetTXBoardModel(out uid);
            if (ret)
            {
                uBoardId = uid;
                return uid;
            }
            else
            {
                // On failure the model falls back to 0x2710, which equals 10000, the field's
                // starting value.
                uBoardId = 0x2710;
                return 0x2710;
            }
        }
        public void ConncectBd(string szFPGABitFName)
		{
			// Passes the bit file name as an ANSI string; a zero handle ends the call with
			// bConnected false.
			pph = TX_Construct(szFPGABitFName);
			if (pph == IntPtr.Zero)
			{
				bConnected = false;
				return;
			}

			// Read before the readiness check so a construction error is recorded even when the
			// link is not ready.
			nErrorCode = GetErrorCode(pph);

			//Initialize LO for Beamformer
			if (IsDataLinkReady(pph))
			{
				//>>> Firstly Hardware Reset LMK, then Configure LMK registers...
				ResetLMKIC(pph, 1);
				//>>> confifure LMK main frequency
				SetLMKMainFreg(pph, 1, 40);// VCO frequency
				// Clock outputs 0, 3, 6 and 5 of LMK IC 1 are each set after the main frequency
				// and before output enable.
				SetLMKClkOutFreg(pph, 1, 0, 40);
				SetLMKClkOutFreg(pph, 1, 3, 40);
				SetLMKClkOutFreg(pph, 1, 6, 40);
				SetLMKClkOutFreg(pph, 1, 5, 40);
				
				//>>> Finally switch LMK output enable ...
				EnableLMKOutput(pph, 1);
				// Synchronising follows EnableLMKOutput, keeping the reset, frequency, enable,
				// sync order.
				SynchronizeLMKOutput(pph, 1); 

				//>>> get error code...
				nErrorCode = GetErrorCode(pph);
			}
			else
			{
				// The error is read before TX_Destruct, while the handle is still valid; then pph
				// is cleared so later calls are skipped.
				nErrorCode = GetErrorCode(pph);
				TX_Destruct(pph);
				pph = IntPtr.Zero;
				bConnected = false;
				return;
			}
            
			// Reached only when construction succeeded and the link was ready.
			bConnected = true;

		}
		/// <summary>
		/// Can be called repeatedly; the handle is destroyed at most once because pph is zeroed
		/// after TX_Destruct.
		/// </summary>
		public	void	Disconnect()			 
		{
			if (pph != IntPtr.Zero)
			{
				TX_Destruct(pph);
				pph = IntPtr.Zero;
			}
			bConnected = false;
		}
		/// <summary>
		/// Switches every TR output together on the open handle.
		/// </summary>
		public	void	SetAllTRStatus(bool bOnOff)
		{
			if (pph != IntPtr.Zero)
			{
				ConfigureAllTRSOutput(pph, bOnOff);
				nErrorCode = GetErrorCode(pph);
			}
		}
		/// <summary>
		/// Forwards uData by reference with uLen.
		/// </summary>
		public	void    setTRStatus(ref UInt16 uData, UInt16 uLen)
		{
			if (pph != IntPtr.Zero)
			{	
				ConfigureTRSOutput(pph, ref uData, uLen);
				nErrorCode = GetErrorCode(pph);
            }
        }

        /// <summary>
        /// Chooses continuous-wave or normal beamformer output on IC 0 from bCCK, using the chosen
        /// PLL input mode first.
        /// </summary>
        public void SetupBeamFormer(bool bCCK, bool bPLLEN, bool binvFire, float fPllfreq, UInt32 iPatternLen, UInt32 iPatternLen2, bool bPllSelect)
        {
            // These two assignments happen even with no open handle, so the pattern length and
            // PllSelect still change when disconnected.
            nPattLen = iPatternLen2;
            //>>>Configure LMK PLL selection... External
            if (bPllSelect)
            {
                PllSelect = 1;
            }
            else
            {
                PllSelect = 0;
            }

            if (pph != IntPtr.Zero)
            {
                //>>>Set LMK PLL Select
                SetBFPLLInputMode(pph, 0, (uint)PllSelect);

                //>>> configure LMK output frequency...
                if (bCCK)
                {
                    // iPatternLen, not iPatternLen2, goes to the hardware; iPatternLen2 only sets
                    // how many characters are parsed.
                    ConfigBFCWOutput(pph, 0, fPllfreq, iPatternLen, binvFire, bPLLEN);
                }
                else
                {
                    ConfigBFNormalOutput(pph, 0, fPllfreq, iPatternLen, binvFire, bPLLEN);
                }
                nErrorCode = GetErrorCode(pph);
            }
        }
        /// <summary>
        /// Splits sPattern into two bit masks, packs the delay settings into one register word, and
        /// writes both to channel cCh of IC 0.
        /// </summary>
        public void SetupCHBeamFormer(UInt32 cCh, UInt32 cDutyType, UInt64 fDly, UInt32 fDutyDly, string sPattern)
        {
            UInt64 ulSourceH = 0;
            UInt64 ulSourceL = 0;

            // Character x sets bit x: "1" goes into the low mask, "3" into the high mask, and any
            // other character leaves that bit clear in both. For "1300" with nPattLen 4, ulSourceL
            // is 1 and ulSourceH is 2. Substring throws ArgumentOutOfRangeException if sPattern
            // has fewer than nPattLen characters.
            for (int x = 0; x < nPattLen; x++)
            {
                if (sPattern.Substring(x,1) == "1")
                {
                    ulSourceL |= (ulong)1 << x;
                }
                else if (sPattern.Substring(x,1) == "3")
                {
                    ulSourceH |=  (ulong)1 << x;
                }
            }

            // Delay in the low bits, fDutyDly from bit 17, cDutyType from bit 20; fDly 5,
            // cDutyType 1, fDutyDly 2 gives 5 + 1048576 + 262144 = 1310725. Since the parts are
            // added, an fDutyDly of 8 or more reaches bit 20 and adds onto cDutyType.
            UInt32 uDlyProfile = (uint)fDly + (cDutyType << 20) + (fDutyDly << 17);

            if (pph != IntPtr.Zero)
            {
                //>>>2020.07.02 solve the ROC problem: the code must to be set layer-by-layer. Dont set it direct...
                SetBFDlyProfileReg(pph, 0, cCh, uDlyProfile);

                //>>> Setup beaformer code...
                SetBFPulsePattern(pph, 0, cCh, 0, ulSourceH);
                // Pattern part 0 takes the "3" mask and part 1 the "1" mask, after the delay
                // register write.
                SetBFPulsePattern(pph, 0, cCh, 1, ulSourceL);

                nErrorCode = GetErrorCode(pph);
            }
        }
        /// <summary>
        /// Same parsing and packing as SetupCHBeamFormer, applied to channels 0 through 7 at once.
        /// </summary>
        public void SetupAllCHBeamFormer(UInt32 cDutyType, UInt64 fDly, UInt32 fDutyDly, string sPattern)
        {
            UInt64 ulSourceH = 0;
            UInt64 ulSourceL = 0;

            for (int x = 0; x < nPattLen; x++)
            {
                if (sPattern.Substring(x,1) == "1")
                {
                    // Adding a bit here gives the same result as OR-ing it, because each position
                    // x is set at most once.
                    ulSourceL += (ulong)1 << x;
                }
                else if (sPattern.Substring(x, 1) == "3")
                {
                    ulSourceH +=  (ulong)1 << x;
                }
            }

            UInt32 uDlyProfile = (uint)fDly + (cDutyType << 20) + (fDutyDly << 17);

            if (pph != IntPtr.Zero)
            {
                //>>>2020.07.02 solve the ROC problem: the code must to be set layer-by-layer. Dont set it direct...
                for (UInt32 x = 0; x < 8; x++)
                {
                    // Writes the same delay word to each of the 8 channels one by one before the
                    // pattern broadcast.
                    SetBFDlyProfileReg(pph, 0, x, uDlyProfile);
                }
                //>>> Setup beaformer code...
                SetAllBFPulsePattern(pph, 0, 0, ulSourceH);
                // Each pattern part is sent to all channels of IC 0 in one call, high mask before
                // low.
                SetAllBFPulsePattern(pph, 0, 1, ulSourceL);

                nErrorCode = GetErrorCode(pph);
            }
        }
		/// <summary>
		/// Starts or stops firing with timer mode off, so the on and off times are passed as 0.
		/// </summary>
		public	void	FireBeamFormer(bool bEnable)
		{
			if (pph != IntPtr.Zero)
			{
				SwitchBFOutput(pph, bEnable, false, 0, 0);
				nErrorCode = GetErrorCode(pph);
			}
		}
		/// <summary>
		/// Maps bReset to reset pin value 1 or 0.
		/// </summary>
		public	void	ResetBeamFormer(bool bReset)
		{
			if (pph != IntPtr.Zero)
			{
				if (bReset)
                    ResetBFController(pph,1);
                else
                    ResetBFController(pph, 0);

                nErrorCode = GetErrorCode(pph);
			}
		}
		
		/// <summary>
		/// Turns every pulser output on or off together.
		/// </summary>
		public	void	PulserSwitch(bool bSwitch)
		{
			if (pph != IntPtr.Zero)
			{
				ConfigureAllPSROutput(pph, bSwitch);
				nErrorCode = GetErrorCode(pph);
			}
		}
		/// <summary>
		/// bSwitch is passed to SetPSRMaxCurrentMode as the max-current mode flag.
		/// </summary>
		public	void	PulserCurrentSwitch(bool bSwitch)
		{
			if (pph != IntPtr.Zero)
			{
				SetPSRMaxCurrentMode(pph, bSwitch);
				nErrorCode = GetErrorCode(pph);
			}
		}

	}
    
    
}
