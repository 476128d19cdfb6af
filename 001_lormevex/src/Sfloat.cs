/// <summary>
/// Stores a float only as scrambled text plus its byte sum. Every read decrypts and parses, and ++
/// or -- builds a new instance.
/// </summary>
public class Sfloat
{
	public float orgValue;
	public int sum;
	public byte[] _value;
	
	public Sfloat( float v )
	{
		_value = SecurityData.Encrypt(v.ToString(), ref sum);
	}
	public override string ToString()
	{
		return string.Format ("{0}",(float)this);
	}
	public static implicit operator Sfloat (float v)
	{
		return new Sfloat(v);
	}
	public static implicit operator float (Sfloat sValue)
	{
		// A failed sum check yields "0", so a changed value reads as 0. A null operand throws
		// here, including inside the comparison operators.
		return float.Parse(SecurityData.Decrypt(sValue._value, sValue.sum));
	}
	
    public static Sfloat operator ++ (Sfloat s1)
	{
		return (Sfloat)(((float)s1)+1);
	}
		
    public static Sfloat operator --(Sfloat s1)
    {
		return (Sfloat)(((float)s1)-1);
    }

    public static bool operator ==(Sfloat s1, Sfloat s2)
    {
		float f1 = (float)s1;
		float f2 = (float)s2;
		
		return (f1 == f2);
    }

    public static bool operator !=(Sfloat s1, Sfloat s2)
    {
		float f1 = (float)s1;
		float f2 = (float)s2;
		
		return (f1!=f2);		
    }
	
	public static bool operator <(Sfloat s1, Sfloat s2)
	{
		float f1 = (float)s1;
		float f2 = (float)s2;
		
		return (f1<f2);	
	}
	
	public static bool operator >(Sfloat s1, Sfloat s2)
	{
		float f1 = (float)s1;
		float f2 = (float)s2;
		
		return (f1>f2);	
	}
	
	public static bool operator >=(Sfloat s1, Sfloat s2)
	{
		float f1 = (float)s1;
		float f2 = (float)s2;
		
		return (f1>=f2);	
	}
	
	public static bool operator <=(Sfloat s1, Sfloat s2)
	{
		float f1 = (float)s1;
		float f2 = (float)s2;
		
		return (f1<=f2);	
	}
}
