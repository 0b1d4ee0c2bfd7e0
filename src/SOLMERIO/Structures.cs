/*
 * Declares the enums, plain value-type records and delegate signatures that the program's units
 * exchange, with no logic of their own. Config nests most of the settings structs, so a single
 * Config value carries all of those settings at once. Because these are structs, assigning one
 * copies its fields, while any List, array, string or control field inside still points to the
 * same object in both copies. A default value has false flags, zero numbers, the zero enum member
 * and null references.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

namespace SOLMERIO
{
    /// <summary>
    /// ProjectEmpty has value zero, so a default-initialised field of this type reads as
    /// ProjectEmpty.
    /// </summary>
    public enum ASpectAppState
    {
        ProjectEmpty,
        ProjectContainsAtLeastOneSpectrum
    }

    /// <summary>
    /// IsEnabled and AverageCount are stored independently, so a count survives while averaging is
    /// switched off; being ushort, the count ranges from 0 to 65535.
    /// </summary>
    public struct Averaging
    {
        public bool IsEnabled;
        public ushort AverageCount;
    }

    public enum CalibrationLineEventType
    {
        WaveLengthChanged,
        NewWaveLengthAssigned,
        Remove,
        LablePositionChanged,
    }

    /// <summary>
    /// CalibrationLineList is a reference, so copies of this struct share one list, and a default
    /// value holds null until a list is assigned.
    /// </summary>
    public struct CalibrationPanelConfig
    {
        public bool Visibility;
        public int Margin;
        public int Height;

        public List<CalibrationLine> CalibrationLineList;
    }

    public enum CieType { CIE1931, CIE1964 }

    /// <summary>
    /// Location uses RectangleF, so its position and size are kept as floats rather than whole
    /// pixels.
    /// </summary>
    public struct ClickInfo
    {
        public int Number;
        public RectangleF Location;
    }

    public enum ColorMeterEventType
    {
        MeausurementsCompleted,
        ZoneMarkUpFileSelected
    }

    /// <summary>
    /// ZoneMarkUpFile is null in a default value, so code reading it must handle a missing path.
    /// </summary>
    public struct ColorMeterUnitConfig
    {
        public bool VisibilityAfterSpectrumAcquired;
        public bool IsMinimalisticView;
        public string ZoneMarkUpFile;
    }

    /// <summary>
    /// X and Y are typed as System.Array, so their element type is not fixed here and readers must
    /// cast them or use GetValue; nothing in the struct ties the lengths of Names, Points, X and Y
    /// together.
    /// </summary>
    public struct ColoreZone
    {
        public int Idx;
        public int Zone01;
        public int Zone02;
        public bool Ready;
        public string[] Names;
        public int[] Points;
        public Array X;
        public Array Y;
        public string MarkUpFile;
    }
    /// <summary>
    /// The four corners are stored separately, so the zone may be any quadrilateral rather than
    /// only an axis-aligned rectangle; link holds a Windows Forms control reference that every copy
    /// of the struct shares.
    /// </summary>
    public struct ColoreZoneItem
    {
        public string Name;
        public PointF TopLeft;
        public PointF TopRight;
        public PointF BottomRight;
        public PointF BottomLeft;
        public LinkLabel link;
    }
    /// <summary>
    /// NoError is the zero member, so a default CommErrors value means no error.
    /// </summary>
    public enum CommErrors
    {
        NoError,
        Frame,
        Overrun,
        Parity,
        RXOver,
        TXFull,
        IO_Error,
        TimeOut,
        InvalidCRC,
        ConnectionFailed,
        NoCommPorts,
        UnKnown
    }
    /// <summary>
    /// Changing a nested setting such as Averaging on a copy of Config leaves the original
    /// unchanged, whereas edits to the RecentProjects list are seen through every copy that shares
    /// it.
    /// </summary>
    public struct Config
    {
        public List<string> RecentProjects;
        public SpectrumCaptureMode SpectrumCaptureMode;
        public Averaging Averaging;
        public DarkSpectrum DarkSpectrum;
        public Filtering Filtering;
        public Sensitivities Sensitivities;
        public SpectralCorrection SpectralCorrection;
        public ColorMeterUnitConfig ColorMeterUnitConfig;
        public SpectrumsViewerUnitConfig SpectrumsViewerUnitConfig;
        public UILang Lang;
        public ReferenceSpectrum Reference;
        public bool Statistic;
        public ElementsAnalysisConfig ElementsAnalysisConfig;
        public TransmittanceConfig TransmittanceConfig;
    }
    public enum ConnectionStatus
    {
        NoConnection,
        Established
    }

    /// <summary>
    /// Mode defaults to GetPeriodically, the zero member of DarkSpectrumMode.
    /// </summary>
    public struct DarkSpectrum
    {
        public bool IsSubtructed;
        public DarkSpectrumMode Mode;
        public int AcquarePeriod;
    }

    public enum DarkSpectrumMode
    {
        GetPeriodically,
        GetBeforeSpectrum,
        GetWhenSensetivityChanged
    }

    /// <summary>
    /// SpectralLines and SpectralLinesWL are separate arrays, and the struct does not keep their
    /// lengths equal.
    /// </summary>
    public struct DecimatedState
    {
        public string Name;
        public PointF[] SpectralLines;
        public float[] SpectralLinesWL;
        public Color clr;
    }

    /// <summary>
    /// Each data field is paired with an address field of the same 16-bit ushort type, one pair for
    /// EEPROM and one for status.
    /// </summary>
    public struct DeviceParametersList
    {		        
        public float Temperature;
        public float Sensetivity;

        public ushort EEPROMData;
        public ushort EEPROMAddr;
        
        public ushort StatusData;
        public ushort StatusAddr;
    }

    /// <summary>
    /// States is a reference list shared by copies, and Series takes its type from the enum of the
    /// same name, which defaults to None.
    /// </summary>
    public struct Element
    {
        public string Name;
        public float Mass;
        public Series Series;
        public List<State> States;
        public Color color;
    }

    public enum ElementAction
    {
        None,
        AddLine,
        DeleteLine
    }

    /// <summary>
    /// The two ranges are stored as plain start and stop floats, and the struct does not require
    /// Start to be no greater than Stop.
    /// </summary>
    public struct ElementsAnalysisConfig
    {
        public bool IsElAnEnabled;
        public float L1Start;
        public float L1Stop;
        public float L2Start;
        public float L2Stop;
    }

    public delegate void EquationElementEventHandler(object sender, EquationElementEventArgs eeea);

    public enum EquationElementType
    {
        Spectrum,
        Numeric,
        Operator,
        OpeningBracket,
        ClosingBracket,
        Function,
        ArgumentSpectrum,
        ArgumentNumeric,
        FunctionOpeningBracket,
        FunctionClosingBracket,
        Comma,
        Result
    }
    public enum EventType
    {
        Click
    }
    /// <summary>
    /// Each filter has its own enable flag, and SplineFilterWeight and CutLevel keep their values
    /// whether or not their filter is enabled.
    /// </summary>
    public struct Filtering
    {
        public bool IsGeometricalFilterEnabled;
        public bool IsSplineFilterEnabled;
        public float  SplineFilterWeight;
        public bool IsCutOffFilterEnabled;
        public float CutLevel;
    }

    public enum LAMeasMode
    {
        NoMeas,
        SpectrumIndependent,
        SpectrumDependent,
        ManualPeakDetection
    }

    public struct Lambdas
    {
        public float LambdaDomination;
        public float LambdaCentral;
        public float LambdaPick;
        public float LambdaHalf;
        public float LambdaDec;
    }

    /// <summary>
    /// The values are grouped as floats and PointF positions, and the struct enforces no relation
    /// between them, so any consistency must come from the code that fills them.
    /// </summary>
    public struct MeasurementsConfig
    {
        public bool IsStartingPointFixed;
        public bool IsPeakDetected;
        public bool IsReversHorizontal;
        public bool IsReversVertical;
        public bool IsHidden;

        public float L0;
        public float I0;
        public float L1;
        public float I1;
        public float dL;

        public float PixelX0;
        public float PixelY0;
        public float PixelX1;
        public float PixelY1;
        public PointF PeakLeftPixel;
        public PointF PeakCenterPixel;
        public PointF PeakCenter;
        public PointF PeakRightPixel;
        public PointF PeakMaxPixel;
        public PointF PeakMax;
        public float Ratio;
    }

    public enum MouseCursorFunction
    {
        Hand,
        Zoom,
        IndependentMeasurement,
        DependentMeasurement,
        ManualPeakDetection
    }

    /// <summary>
    /// Unlike the neighbouring handlers, this one takes no arguments, so its subscribers receive
    /// neither a sender nor event data.
    /// </summary>
    public delegate void OnCacheFilledEventHandler();

    public delegate void OnColorMeterEventHandle(object sender, OnColorMeterEventArgs ocmea);

    public delegate void OnSettingsChangedEventHandler(object sender, OnSettingsChangedEventArgs e);
    public delegate void OnSpectrumViewerEventHandler(SpectrumViewerEventArgs ugdea);
    public delegate void OnSpectrumsCalculatorEventHandler(object sender, SpectrumsCalculatorEventArgs e);


    /// <summary>
    /// ReferenceFactors is null in a default value, and its length is not tied to any other field.
    /// </summary>
    public struct ReferenceSpectrum
    {
        public bool IsEnabled;
        public float[] ReferenceFactors;
    }
    /// <summary>
    /// Exactly five sensitivity values are held as named fields rather than an array, so changing
    /// that count means changing the struct.
    /// </summary>
    public struct Sensitivities
    {
        public float Value01;
        public float Value02;
        public float Value03;
        public float Value04;
        public float Value05;

    }
    public enum Series
    {
        None,
        Lanthanide,
        Actinide
    }

    public delegate void SetConnectionStatusHandler(ConnectionStatus cs);

    /// <summary>
    /// The two file paths and the factor array are independent fields, and the struct does not
    /// check that they agree.
    /// </summary>
    public struct SpectralCorrection
    {
        public bool IsEnabled;
        public string FilePathEtalon;
        public string FilePathReal;
        public float[] SpectralCorrectionFactors;
    }
    public struct SpectralLine
    {
        public float WaveLength;
        public float Intensity;
        public string Condition;
    }

    public struct SpectralLinesConfig
    {
        public int Count;
        public int Margin;
        public int LineHeight;
    }

    public enum SpectrumCaptureMode
    {
        AddSpectrum,
        ReplaceLastSpectrum
    }

    public enum SpectrumEventType
    {
        OnRefresh,
        OnLoadEvent,
        OnResizeEvent,
        OnMouseMoveEvent,
        OnMouseWheelEvent,
        OnZoomWindowHide,
        OnZoomWindowMove,
        OnSpectralLineCachedFilledEvent,
        OnActualSizeEvent,
        OnOpenProjectEvent,

        OnCalibrationPanelEvent,
        OnSpectrumManagerEvent,
        OnSpectrumCalculatorEvent,

        OnSpectrumCapture,
        OnCalibrationAccept,
        OnCalibrationLineAssignValue,
        OnCalibrationLineMove,
        OnCalibrationLineReMove,
    
        OnSettingsChanged,
        OnSpectrumPropertiesChanged
    }

    /// <summary>
    /// Dark is the zero member, so an uninitialised SpectrumType reads as Dark.
    /// </summary>
    public enum SpectrumType
    {
        Dark,
        Standart,
        OnlyRead,        
        Math,
        Reference,
        StatAver,
        StatMax,
        StatMin,
        StatSDevMax,
        StatSDevMin,
        StatAverFull
    }

    public enum SpectrumsCalculatorEventType
    {
        CreateNewSpectrum,
        UpdateExistingSpectrum,
        HighLightSpectrum
    }

    public struct SpectrumsManagerConfig
    {
        public bool Visibility;
        public int Height;
    }

    public struct SpectrumsViewerUnitConfig
    {
        public bool IsROIEnabled;
        public float XMinROI;
        public float XMaxROI;
        public float ThLevel;
    }
    /// <summary>
    /// XMinROI, XMaxROI, the L1 and L2 start and stop values, and the Transm fields repeat names
    /// found in SpectrumsViewerUnitConfig, ElementsAnalysisConfig and TransmittanceConfig, but they
    /// are separate storage, so values must be copied between the structs to stay in step.
    /// </summary>
    public struct SpectrumsWindowConfig
    {
        public float Margin;
        public float TextWidth;
        public float TextHeight;
        public string FontFamily;
        public float FontSize;
        public float TickSize;

        public float Width;
        public float Height;
        public float X0;
        public float Y0;
        public float X1;
        public float Y1;

        public float XMin;
        public float XMax;
        public float XMinROI;
        public float XMaxROI;

        public int IndexMin;
        public int IndexMax;

        public float OffSetXLeft;
        public float OffSetXRight;

        public float YMin;
        public float YMax;

        public PointF ReferencePoint;
        public float DeltaX;
        public float DeltaY;

        public float L1Start;
        public float L1Stop;

        public float L2Start;
        public float L2Stop;

        public float TransmValue;
        public float TransmLimit;
        public float TransmWaveL;
        public float TransmWaveR;
    }
    public struct State
    {
        public string Name;
        public bool Visible;
        public List<SpectralLine> SpectralLines;
    }
    
    /// <summary>
    /// XDataSet and YDataSet are independent arrays whose lengths the struct does not tie to each
    /// other or to DataSetIdx.
    /// </summary>
    public struct Statistic
    {
        public bool IsStatisticEnable;
        public int DataSetIdx;
        public float[] XDataSet;
        public float[] YDataSet;
        public float XMin;
        public float XMax;
        public float YMin;
        public float YMax;
        public float XAver;
        public float YAver;
        public float XDev;
        public float YDev;
    }

    /// <summary>
    /// The members have explicit hexadecimal values: one unbroken run from 0x00 to 0x10, then a
    /// jump to another unbroken run from 0xF9 to 0xFF; every value fits in a byte, although the
    /// enum's underlying type is int.
    /// </summary>
    public enum StatusID
    {
        ISM_COM_STATUS_BUTTON = 0x00,
        ISM_COM_STATUS_ERRORS = 0x01,
        ISM_COM_STATUS_COLD_PWR = 0x02,
        ISM_COM_STATUS_COLD_MAX = 0x03,
        ISM_COM_STATUS_LAST_AVER = 0x04,
        ISM_COM_STATUS_LEDS = 0x05,
        ISM_COM_STATUS_INTERN_ADC = 0x06,
        ISM_COM_STATUS_LAMP_COND = 0x07,
        ISM_COM_STATUS_LAMP_ADJUST = 0x08,
        ISM_COM_STATUS_LAMP_I = 0x09,
        ISM_COM_STATUS_LAMP_U = 0x0A,
        ISM_COM_STATUS_LAMP_BRIGTH = 0x0B,
        ISM_COM_STATUS_IR_U = 0x0C,
        ISM_COM_STATUS_COLD_ADJUST = 0x0D,
        ISM_COM_STATUS_COLD_DIR = 0x0E,
        ISM_COM_STATUS_COMM_SPD = 0x0F,
        ISM_COM_STATUS_ENET_LINK = 0x10,
        ISM_COM_STATUS_HW_REV = 0xF9,
        ISM_COM_STATUS_MAN_DM = 0xFA,
        ISM_COM_STATUS_MAN_Y = 0xFB,
        ISM_COM_STATUS_SWTIMES = 0xFC,
        ISM_COM_STATUS_OPTIMES = 0xFD,
        ISM_COM_STATUS_SNUM = 0xFE,
        ISM_COM_STATUS_FW_VER = 0xFF
    }
    /// <summary>
    /// Points is stored apart from the five arrays, so nothing here ensures that each array holds
    /// that many entries; Ready is false in a default value.
    /// </summary>
    public struct TFMaterial
    {
        public bool Ready;
        public string Name;
        public string Description;
        public int Points;
        public double[] L;
        public double[] n;
        public double[] k;
        public double[] N;
        public double[] K;
    }
    public struct TransmittanceConfig
    {
        public float TransmValue;
        public float TransmLimit;
        public float TransmWaveL;
        public float TransmWaveR;
    }
    /// <summary>
    /// Eng is the zero member, so a default Config selects Eng as its language.
    /// </summary>
    public enum UILang
    {
        Eng,
        Rus,
    }
}
