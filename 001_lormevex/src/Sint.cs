/// <summary>
/// Int kept only as scrambled text plus byte sum and decrypted on every read and comparison. ++ and
/// -- return new instances.
/// </summary>
public class Sint
{
	public int orgValue;
	public int sum;
	public byte[] _value;

	public Sint(int v)
	{
		_value = SecurityData.Encrypt(v.ToString(), ref sum);
	}

	public override string ToString()
	{
		return string.Format ("{0}",(int)this);
	} 
	
    public static implicit operator Sint(int v)
    {
        return new Sint(v);
    }
	
    public static implicit operator int(Sint sValue)
    {
		// A failed sum check parses "0" as 0. Casting a null Sint throws, including inside ==.
		return int.Parse( SecurityData.Decrypt(sValue._value, sValue.sum) );
    }
	
    public static Sint operator ++ (Sint s1)
    {
		return (Sint)(((int)s1)+1);
    }
		
    public static Sint operator --(Sint s1)
    {
		return (Sint)(((int)s1)-1);
    }

    public static bool operator ==(Sint s1, Sint s2)
    {
		int i1 = (int)s1;
		int i2 = (int)s2;
		
		return (i1 == i2);
    }

    public static bool operator !=(Sint s1, Sint s2)
    {
		int i1 = (int)s1;
		int i2 = (int)s2;
		
		return (i1!=i2);		
    }
	
	public static bool operator <(Sint s1, Sint s2)
	{
		int i1 = (int)s1;
		int i2 = (int)s2;
		
		return (i1<i2);	
	}
	
	public static bool operator >(Sint s1, Sint s2)
	{
		int i1 = (int)s1;
		int i2 = (int)s2;
		
		return (i1>i2);	
	}
	
	public static bool operator >=(Sint s1, Sint s2)
	{
		int i1 = (int)s1;
		int i2 = (int)s2;
		
		return (i1>=i2);	
	}
	
	public static bool operator <=(Sint s1, Sint s2)
	{
		int i1 = (int)s1;
		int i2 = (int)s2;
		
		return (i1<=i2);	
	}
}
