using JsonFx.Json;

namespace lormevex {
    public class PetAbillity {
        public string code;
        public int totalSec;

        public string product;
    }
}

/// <summary>
/// Buy request carrying one item code, which stays null unless it is set before sending.
/// </summary>
public class ToS_BUYITEM : ToS_PACKETBASE
{
    public string itemCode = null;
}
public class ToS_CHARACTERLEVELUP : ToS_PACKETBASE
{
    public string characterCode = null;
}
/// <summary>
/// The buy reply adds no fields to its base packet.
/// </summary>
public class ToC_BUYITEM : ToC_PACKETBASE { }
public class ToC_CHARACTERLEVELUP : ToC_PACKETBASE {
    public string characterCode = null;
}
