/*
 * Declares the contract each message type fills: an ID, a name, a length, binary save and load
 * through stream writers and readers, and a sub-message flag.
 */
namespace XDR
{
  public abstract class IMessage
  {
    public abstract int GetID();
    public abstract string GetName();
    public abstract int GetLength();
    public abstract void Save(System.IO.BinaryWriter Stream);
    public abstract void Load(System.IO.BinaryReader Stream);
    public abstract void SetSubMessageFlag(bool bSubMsgFlag);
    public abstract bool GetSubMessageFlag();
    
    
  } // class
} // namespace
