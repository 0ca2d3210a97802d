// Stand-in for the maker's IPC library Ixvera.Proglibs.Ipc2 (served by no registry): only what enginesettings.cs uses.
using System.IO;

namespace Ixvera.Proglibs.Ipc2 {
  public interface IInterfaceBrokers {}

  public class ConnectionHandler {}

  static public class BoolMarshaller {
    static public int SizeOf(bool value) {
      return 1;
    }
    static public void Encode(BinaryWriter toSend, bool value, ConnectionHandler ch) {
      toSend.Write(value);
    }
    static public bool Decode(BinaryReader data, ConnectionHandler ch) {
      return data.ReadBoolean();
    }
  }
}
