/*
 * Defines a settings record for an engine job and the code that writes it to and reads it from a
 * binary stream. Both fields are optional nullable values. On the wire, each field is preceded by
 * a one-byte presence flag and is followed by its value only when the flag is true. Decode must
 * read the fields in the same order that Encode writes them, and SizeOf must agree with the bytes
 * Encode produces.
 */
using System.IO;
using Ixvera.Proglibs.Ipc2;

namespace Ixvera.IFace.Enginesettings {
  public class InterfaceBrokers : IInterfaceBrokers {}

  public class EngineJobParameters {
    public bool HasJobType { get { return this.JobType.HasValue; } }
    public EngineJobType? JobType {
      get;
      set;
    }
    public bool HasOutputProfileValidation { get { return this.OutputProfileValidation.HasValue; } }
    public bool? OutputProfileValidation {
      get;
      set;
    }
    public EngineJobParameters() {}
    /// <summary>
    /// Copies both nullable values, so the new instance has the same fields present or absent as
    /// the original.
    /// </summary>
    public EngineJobParameters(EngineJobParameters orig)
    {
      this.JobType = orig.JobType;
      this.OutputProfileValidation = orig.OutputProfileValidation;
    }
    /// <summary>
    /// XORs the hash of each field that has a value, so an absent field adds nothing and two
    /// all-absent instances both hash to 0.
    /// </summary>
    public override int GetHashCode() {
      int result = 0;
      if (this.JobType.HasValue) {
        result ^= JobType.GetHashCode();
      }
      if (this.OutputProfileValidation.HasValue) {
        result ^= OutputProfileValidation.GetHashCode();
      }
      return result;
    }
    public override bool Equals(object obj) {
      return (obj is EngineJobParameters && this == (EngineJobParameters)obj);
    }
    /// <summary>
    /// Two nulls or the same reference compare equal, and a single null compares unequal. Otherwise
    /// the nullable fields are compared, where two absent values match but an absent value never
    /// matches a present one.
    /// </summary>
    public static bool operator ==(EngineJobParameters lhs, EngineJobParameters rhs) {
      if (object.ReferenceEquals(lhs, rhs)) {
        return true;
      }
      if (object.ReferenceEquals(lhs, null) || object.ReferenceEquals(rhs, null)) {
        return false;
      }
      return true
        && lhs.JobType == rhs.JobType
        && lhs.OutputProfileValidation == rhs.OutputProfileValidation
      ;
    }
    public static bool operator !=(EngineJobParameters lhs, EngineJobParameters rhs) {
      return !(lhs == rhs);
    }
    /// <summary>
    /// For example, JobType Normal with no validation flag gives "EngineJobParameters;
    /// job_type=Normal; output_profile_validation='none'".
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder result = new System.Text.StringBuilder();
      result.Append("EngineJobParameters");
      if (this.JobType.HasValue) {
        result.Append("; job_type=");
        result.Append(this.JobType);
      } else {
        result.Append("; job_type='none'");
      }
      if (this.OutputProfileValidation.HasValue) {
        result.Append("; output_profile_validation=");
        result.Append(this.OutputProfileValidation);
      } else {
        result.Append("; output_profile_validation='none'");
      }
      return result.ToString();
    }
  }
  static public class EngineJobParametersMarshaller {
    /// <summary>
    /// Counts one byte per presence flag plus each present value. With only JobType set, this is 1
    /// + 4 + 1 = 6; with both fields absent, it is 2.
    /// </summary>
    static public int SizeOf(EngineJobParameters value)
  {
      return
        0
          + 1
          + (value.JobType.HasValue ?
            EngineJobTypeMarshaller.SizeOf(value.JobType.Value)
          : 0)
          + 1
          + (value.OutputProfileValidation.HasValue ?
            Ixvera.Proglibs.Ipc2.BoolMarshaller.SizeOf(value.OutputProfileValidation.Value)
          : 0)
      ;
    }
    static public void Encode(System.IO.BinaryWriter toSend, EngineJobParameters item, ConnectionHandler ch, IInterfaceBrokers brokers) {
      toSend.Write(item.JobType.HasValue);
      if (item.JobType.HasValue) {
        EngineJobTypeMarshaller.Encode(toSend, item.JobType.Value, ch);
      }
      toSend.Write(item.OutputProfileValidation.HasValue);
      if (item.OutputProfileValidation.HasValue) {
        Ixvera.Proglibs.Ipc2.BoolMarshaller.Encode(toSend, item.OutputProfileValidation.Value, ch);
      }
    }
    /// <summary>
    /// A false flag leaves that property null, matching an instance built without it.
    /// </summary>
    static public EngineJobParameters Decode(BinaryReader data, ConnectionHandler ch, IInterfaceBrokers brokers) {
      var result = new EngineJobParameters();
      if (data.ReadBoolean()) {
        result.JobType = EngineJobTypeMarshaller.Decode(data, ch);
      }
      if (data.ReadBoolean()) {
        result.OutputProfileValidation = Ixvera.Proglibs.Ipc2.BoolMarshaller.Decode(data, ch);
      }
      return result;
    }
  }
  /// <summary>
  /// These numbers are the values sent on the wire, so renumbering a member changes what the other
  /// side decodes.
  /// </summary>
  public enum EngineJobType {
    Normal = 0,
    ILSCalibrationDensity = 1,
    ILSCalibrationLAB19Patch = 2,
    ILSCalibrationLAB16Patch = 3,
    I1Calibration = 4,
  }
  static public class EngineJobTypeMarshaller {
    /// <summary>
    /// Always 4, because Encode writes the enum as a 32-bit int.
    /// </summary>
    static public int SizeOf(EngineJobType value) {
      return 4;
    }
    static public void Encode(System.IO.BinaryWriter toSend, EngineJobType value, ConnectionHandler ch) {
      toSend.Write((int)value);
    }
    /// <summary>
    /// Any int read is cast as is, so a number outside the listed members decodes without error.
    /// </summary>
    static public EngineJobType Decode(System.IO.BinaryReader data, ConnectionHandler ch) {
      return (EngineJobType)data.ReadInt32();
    }
  }
}

internal struct Defines {
  public const string ModuleName = "ENGINESETTINGS";
}
