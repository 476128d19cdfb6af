/// <summary>
/// Holds an int as the scrambled UTF-16 bytes of its decimal text, with an int byte checksum,
/// through SecurityData. Each read decrypts and calls int.Parse, and each write makes a new Xint,
/// so ++ and -- return fresh objects. In an unchecked context, ++ on int.MaxValue wraps to
/// int.MinValue. For example, -3 is stored as "-3", with plain bytes 45, 0, 51, 0 and sum 96.
/// </summary>
public class Xint
{
	public int orgValue;
	public int sum;
	public byte[] _value;

	public Xint(int v)
	{
		_value = SecurityData.Encrypt(v.ToString(), ref sum);
	}

	public override string ToString()
	{
		return string.Format ("{0}",(int)this);
	} 
	
    public static implicit operator Xint(int v)
    {
        return new Xint(v);
    }
	
    public static implicit operator int(Xint sValue)
    {
		// A failed sum check parses "0" as 0. Casting a null Xint throws, including inside ==.
		return int.Parse( SecurityData.Decrypt(sValue._value, sValue.sum) );
    }
	
    public static Xint operator ++ (Xint s1)
    {
		return (Xint)(((int)s1)+1);
    }
		
    public static Xint operator --(Xint s1)
    {
		return (Xint)(((int)s1)-1);
    }

    public static bool operator ==(Xint s1, Xint s2)
    {
		int i1 = (int)s1;
		int i2 = (int)s2;
		
		return (i1 == i2);
    }

    public static bool operator !=(Xint s1, Xint s2)
    {
		int i1 = (int)s1;
		int i2 = (int)s2;
		
		return (i1!=i2);		
    }
	
	public static bool operator <(Xint s1, Xint s2)
	{
		int i1 = (int)s1;
		int i2 = (int)s2;
		
		return (i1<i2);	
	}
	
	public static bool operator >(Xint s1, Xint s2)
	{
		int i1 = (int)s1;
		int i2 = (int)s2;
		
		return (i1>i2);	
	}
	
	public static bool operator >=(Xint s1, Xint s2)
	{
		int i1 = (int)s1;
		int i2 = (int)s2;
		
		return (i1>=i2);	
	}
	
	public static bool operator <=(Xint s1, Xint s2)
	{
		int i1 = (int)s1;
		int i2 = (int)s2;
		
		return (i1<=i2);	
	}
}
