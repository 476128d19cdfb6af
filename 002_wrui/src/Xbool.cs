/// <summary>
/// A bool in the form of the game's other X values (Xint, Xfloat, Xlong): set with Set, read as a
/// bool.
/// </summary>
public class Xbool
{
	bool _value;

	public void Set(bool v)
	{
		_value = v;
	}

	public static implicit operator bool(Xbool b)
	{
		return b._value;
	}
}
