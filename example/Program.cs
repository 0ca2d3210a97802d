/*
 * Builds engine job parameters from up to two optional arguments, a job type name and a bool, then
 * encodes them into memory, prints the predicted size and the hex bytes, decodes them back and
 * prints whether the decoded copy equals the original.
 */
using System;
using System.IO;
using Ixvera.IFace.Enginesettings;
using Ixvera.Proglibs.Ipc2;

static public class Program {
  static public void Main(string[] args) {
    var parameters = new EngineJobParameters();
    if (args.Length > 0) {
      parameters.JobType = Enum.Parse<EngineJobType>(args[0]);
    }
    if (args.Length > 1) {
      parameters.OutputProfileValidation = bool.Parse(args[1]);
    }
    Console.WriteLine(parameters);
    var brokers = new InterfaceBrokers();
    var ch = new ConnectionHandler();
    var stream = new MemoryStream();
    EngineJobParametersMarshaller.Encode(new BinaryWriter(stream), parameters, ch, brokers);
    Console.WriteLine("SizeOf=" + EngineJobParametersMarshaller.SizeOf(parameters) + " bytes=" + Convert.ToHexString(stream.ToArray()));
    // Rewinds the stream so that decoding starts at the first encoded byte.
    stream.Position = 0;
    var decoded = EngineJobParametersMarshaller.Decode(new BinaryReader(stream), ch, brokers);
    Console.WriteLine(decoded);
    Console.WriteLine("equal=" + (decoded == parameters));
  }
}
