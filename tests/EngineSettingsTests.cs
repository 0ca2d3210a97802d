/*
 * Checks the engine settings marshallers. The encoded length must match SizeOf, and a round trip
 * must give back an equal value. An empty parameter set encodes as two zero bytes and prints
 * 'none' for each field. A copy compares equal by value and has a matching hash code, and a job
 * type encodes as four bytes.
 */
using System.IO;
using Ixvera.IFace.Enginesettings;
using Ixvera.Proglibs.Ipc2;
using Xunit;

public class EngineSettingsTests {
  static byte[] Encode(EngineJobParameters parameters) {
    var stream = new MemoryStream();
    EngineJobParametersMarshaller.Encode(new BinaryWriter(stream), parameters, new ConnectionHandler(), new InterfaceBrokers());
    return stream.ToArray();
  }

  static EngineJobParameters Decode(byte[] bytes) {
    return EngineJobParametersMarshaller.Decode(new BinaryReader(new MemoryStream(bytes)), new ConnectionHandler(), new InterfaceBrokers());
  }

  [Fact]
  public void BothFieldsSetRoundTrip() {
    var parameters = new EngineJobParameters { JobType = EngineJobType.ILSCalibrationLAB19Patch, OutputProfileValidation = true };
    var bytes = Encode(parameters);
    // SizeOf must predict the encoded length exactly, here with both fields present.
    Assert.Equal(EngineJobParametersMarshaller.SizeOf(parameters), bytes.Length);
    Assert.True(Decode(bytes) == parameters);
  }

  [Fact]
  public void NoFieldsSetEncodesPresenceFlagsOnly() {
    var bytes = Encode(new EngineJobParameters());
    // With neither field set, only the two zero presence bytes are written and no values follow.
    Assert.Equal(new byte[] { 0, 0 }, bytes);
    var decoded = Decode(bytes);
    Assert.False(decoded.HasJobType);
    Assert.False(decoded.HasOutputProfileValidation);
    Assert.Equal("EngineJobParameters; job_type='none'; output_profile_validation='none'", decoded.ToString());
  }

  [Fact]
  public void ValueRules() {
    var parameters = new EngineJobParameters { JobType = EngineJobType.I1Calibration, OutputProfileValidation = false };
    var copy = new EngineJobParameters(parameters);
    Assert.True(copy == parameters);
    Assert.True(copy.Equals(parameters));
    Assert.Equal(parameters.GetHashCode(), copy.GetHashCode());
    copy.OutputProfileValidation = true;
    Assert.True(copy != parameters);
    // Comparing against null on either side gives false instead of throwing.
    Assert.False(parameters == null);
    Assert.False(null == parameters);
  }

  [Fact]
  public void JobTypeMarshallerRoundTrip() {
    var stream = new MemoryStream();
    EngineJobTypeMarshaller.Encode(new BinaryWriter(stream), EngineJobType.ILSCalibrationLAB16Patch, new ConnectionHandler());
    // The job type 3 takes four bytes, lowest byte first.
    Assert.Equal(new byte[] { 3, 0, 0, 0 }, stream.ToArray());
    stream.Position = 0;
    Assert.Equal(EngineJobType.ILSCalibrationLAB16Patch, EngineJobTypeMarshaller.Decode(new BinaryReader(stream), new ConnectionHandler()));
  }
}
