/// <summary>
/// Holds a float as the scrambled UTF-16 bytes of the text made by v.ToString(), with an int byte
/// checksum, and parses that text with float.Parse on each read. Both steps use the current
/// culture, so the decimal separator written is the one read back. Every write, including ++ and --
/// (which add or subtract 1.0), creates a new instance, and the operators compare decrypted values.
/// For example, 2.5f is stored as "2.5", with plain bytes 50, 0, 46, 0, 53, 0 and sum 149.
/// </summary>
public class Xfloat
{
	public float orgValue;
	public int sum;
	public byte[] _value;
	
	public Xfloat( float v )
	{
		_value = SecurityData.Encrypt(v.ToString(), ref sum);
	}
	public override string ToString()
	{
		return string.Format ("{0}",(float)this);
	}
	/// <summary>
	/// The value rounded to the given number of decimals, without trailing zeros: 5.25f gives "5.3"
	/// for 1 and "5" for 0.
	/// </summary>
	public string ToShortString(int digits)
	{
		return string.Format ("{0}", System.Math.Round((double)(float)this, digits, System.MidpointRounding.AwayFromZero));
	}
	public static implicit operator Xfloat (float v)
	{
		return new Xfloat(v);
	}
	public static implicit operator float (Xfloat sValue)
	{
		return float.Parse(SecurityData.Decrypt(sValue._value, sValue.sum));
	}
	
    public static Xfloat operator ++ (Xfloat s1)
	{
		return (Xfloat)(((float)s1)+1);
	}
		
    public static Xfloat operator --(Xfloat s1)
    {
		return (Xfloat)(((float)s1)-1);
    }

    public static bool operator ==(Xfloat s1, Xfloat s2)
    {
		float f1 = (float)s1;
		float f2 = (float)s2;
		
		return (f1 == f2);
    }

    public static bool operator !=(Xfloat s1, Xfloat s2)
    {
		float f1 = (float)s1;
		float f2 = (float)s2;
		
		return (f1!=f2);		
    }
	
	public static bool operator <(Xfloat s1, Xfloat s2)
	{
		float f1 = (float)s1;
		float f2 = (float)s2;
		
		return (f1<f2);	
	}
	
	public static bool operator >(Xfloat s1, Xfloat s2)
	{
		float f1 = (float)s1;
		float f2 = (float)s2;
		
		return (f1>f2);	
	}
	
	public static bool operator >=(Xfloat s1, Xfloat s2)
	{
		float f1 = (float)s1;
		float f2 = (float)s2;
		
		return (f1>=f2);	
	}
	
	public static bool operator <=(Xfloat s1, Xfloat s2)
	{
		float f1 = (float)s1;
		float f2 = (float)s2;
		
		return (f1<=f2);	
	}
}
