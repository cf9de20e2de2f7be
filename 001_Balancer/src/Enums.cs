namespace Balancer
{
    /// <summary>
    /// The pair of sensors a measurement uses.
    /// </summary>
    public enum SensorSets
    {
        SensorsOneAndTwo,
        SensorsTwoAndThree,
        SensorsOneAndThree
    }

    /// <summary>
    /// Where the encoder and index sit; the names are sent to the DAQ controller as text.
    /// </summary>
    public enum MeasurementModes
    {
        EncoderOnPartNoIndex,
        EncoderOnPartWithIndex,
        EncoderOnMotorIndexOnPart,
        IndexOnlyOnPart
    }

    /// <summary>
    /// How the unbalance is corrected: remove mass, add mass, or rotate the unbalance vector.
    /// </summary>
    public enum UBCorrectionMode
    {
        UBCorrectionSubMass,
        UBCorrectionAddMass,
        UBCorrectionRotateUBVector
    }

    public enum HoleOrientations
    {
        Radial,
        Axial
    }

    public enum CorrectionHolePatterns
    {
        AutoPattern,
        OneHolePattern,
        TwoHolesPattern
    }

    public enum CorrectionPlanes
    {
        LeftPlane,
        RightPlane,
        StaticBalance
    }

    /// <summary>
    /// How far a heavy-metal slug fills its hole.
    /// </summary>
    public enum HMFillTypes
    {
        CylinderVolume,
        TotalVolume
    }

    /// <summary>
    /// What fills a drilled hole: nothing (air), the whole hole, or only its cylinder.
    /// </summary>
    public enum HoleFillTypes
    {
        not_set,
        NoFill,
        TotalVolume,
        CylinderVolume
    }

    /// <summary>
    /// ISO balance quality grades; G6_3 is G 6.3 mm/s.
    /// </summary>
    public enum RotorGrades
    {
        G0_4,
        G1,
        G2_5,
        G6_3,
        G16,
        G40,
        G100,
        G250,
        G630,
        G1600,
        G4000
    }

    /// <summary>
    /// Whether the rotor's mass center is centered or offset from the left.
    /// </summary>
    public enum CMPositions
    {
        Centered,
        Offset
    }

    public enum EncoderDirections
    {
        Normal,
        Reversed
    }

    /// <summary>
    /// Where the angle encoder is attached. Cast to and from ProBalAngleSensor by value.
    /// </summary>
    public enum AngleSensor
    {
        EncoderAttachedToPart,
        EncoderAttachedToMotor
    }

    /// <summary>
    /// The encoder locations the ProBal configuration offers; same values as AngleSensor.
    /// </summary>
    public enum ProBalAngleSensor
    {
        EncoderAttachedToPart = AngleSensor.EncoderAttachedToPart
    }

    /// <summary>
    /// Mounting side of a sensor; the value is the sign its readings are multiplied by.
    /// </summary>
    public enum SensorLocation
    {
        Front = -1,
        Rear = 1
    }

    public enum SignalBoardRevs
    {
        A2
    }

    /// <summary>
    /// DAQ board revisions, as the DAQ controller knows them.
    /// </summary>
    public enum DAQBoardRevs
    {
        A5,
        A6
    }

    /// <summary>
    /// Measurement quality; the value is the number of revolutions measured.
    /// </summary>
    public enum MeasurementQuality
    {
        Fast = 8,
        Normal = 16,
        HighQuality = 32
    }

    /// <summary>
    /// Slug diameters; the value is the diameter in inches times 10000.
    /// </summary>
    public enum SlugDiameters
    {
    }

    /// <summary>
    /// Whether an unbalance is shown as the mass at its correction radius or as a moment.
    /// </summary>
    public enum MomentDisplayMode
    {
        Mass,
        Moment
    }

    /// <summary>
    /// Machine configuration the program runs as.
    /// </summary>
    public enum ControlConfig
    {
        ProBal,
        Full
    }

    /// <summary>
    /// The DAQ layer to start: the driver for the real controller, the simulator, or none.
    /// </summary>
    public enum DAQLayer
    {
        DAQDriver,
        DAQSim,
        None
    }
}

namespace Balancer.Model
{
    /// <summary>
    /// Materials; the value is the density in kg/m^3.
    /// </summary>
    public enum MaterialSIDensities
    {
        Steel = 7850,
        HeavyMetal = 18000
    }
}
