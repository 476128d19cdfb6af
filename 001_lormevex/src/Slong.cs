/// <summary>
/// Holds a long as the scrambled UTF-16 bytes of its decimal text, with a byte checksum, through
/// SecurityData. Every read decrypts and parses, and every write, including ++ and --, builds a new
/// instance. The comparison operators compare the decrypted values, so comparing a null Slong
/// throws. A failed checksum reads as 0. For example, 15 is stored as the text "15", with plain
/// bytes 49, 0, 53, 0 and sum 102.
/// </summary>
public class Slong
{
	public long orgValue;
	public long sum;
	public byte[] _value;
	
	public Slong( long v )
	{
		_value = SecurityData.Encrypt(v.ToString(), ref sum);
	}
	public override string ToString()
	{
		return string.Format ("{0}",(long)this);
	}
	public static implicit operator Slong (long v)
	{
		return new Slong(v);
	}
	public static implicit operator long (Slong sValue)
	{
		return long.Parse(SecurityData.Decrypt(sValue._value, sValue.sum));
	}
	
    public static Slong operator ++ (Slong s1)
	{
		return (Slong)(((long)s1)+1);
	}
		
    public static Slong operator --(Slong s1)
    {
		return (Slong)(((long)s1)-1);
    }

    public static bool operator ==(Slong s1, Slong s2)
    {
		long l1 = (long)s1;
		long l2 = (long)s2;
		
		return (l1 == l2);
    }

    public static bool operator !=(Slong s1, Slong s2)
    {
		long l1 = (long)s1;
		long l2 = (long)s2;
		
		return (l1!=l2);		
    }
	
	public static bool operator <(Slong s1, Slong s2)
	{
		long l1 = (long)s1;
		long l2 = (long)s2;
		
		return (l1<l2);	
	}
	
	public static bool operator >(Slong s1, Slong s2)
	{
		long l1 = (long)s1;
		long l2 = (long)s2;
		
		return (l1>l2);	
	}
	
	public static bool operator >=(Slong s1, Slong s2)
	{
		long l1 = (long)s1;
		long l2 = (long)s2;
		
		return (l1>=l2);	
	}
	
	public static bool operator <=(Slong s1, Slong s2)
	{
		long l1 = (long)s1;
		long l2 = (long)s2;
		
		return (l1<=l2);	
	}
}
