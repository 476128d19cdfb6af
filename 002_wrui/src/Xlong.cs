/*
 * Wraps a long so that it is held only in XOR-masked form, with the keys read from SecurityNumber
 * on every Set. _value is the number XORed with _key, and _encValue is _value XORed with _key2.
 * Get checks that the pair still agrees, counts any mismatch in SecurityNumber.errorCount, and
 * then re-masks the number with the current keys. Implicit conversions and all the comparison
 * operators go through Get, so every read rechecks and re-masks.
 */
using UnityEngine;
using System.Security.Cryptography;

public class Xlong
{
    public long _value;
    public long _encValue;
    public int _key = 1000;
    public int _key2 = 1000;  // 초기값은 적당한 값으로 하면 됨.

    public Xlong(long v)
    {
        Set(v);
    }

    public void Set(long v)
    {
        _key = SecurityNumber.key;
        _key2 = SecurityNumber.key2;
        // For example, with a key of 3 the value 5 is stored as 6, and 6 ^ 3 gives 5 back; the int
        // key is widened to long before the XOR.
        _value = v ^ _key;
        _encValue = _value ^ _key2;
    }
    public long Get()
    {
        // Undoing _key2 must give _value back; any other result means one of the two fields
        // changed outside Set.
        if ((_encValue ^ _key2) != _value)
            SecurityNumber.errorCount++;
        // Set may pick up new keys, but it rewrites _value with them too, so the next line still
        // returns the original number.
        Set(_value ^ _key);
        return _value ^ _key;
    }

    public override string ToString()
    {
        return string.Format(string.Empty + (long)this);
    }

    //형변환 
    public static implicit operator Xlong(long v)
    {
        return new Xlong(v);
    }

    /// <summary>
    /// Each conversion to long is a full Get, with its check and re-mask.
    /// </summary>
    public static implicit operator long(Xlong sValue)
    {
        return sValue.Get();
    }

    // 등호 비교 연산 오버로딩.
    public static bool operator ==(Xlong s1, Xlong s2)
    {
        return s1.Get() == s2.Get();
    }

    public static bool operator !=(Xlong s1, Xlong s2)
    {
        return !(s1.Get() == s2.Get());
    }

    public static bool operator ==(long s1, Xlong s2)
    {
        return s1 == s2.Get();
    }

    public static bool operator !=(long s1, Xlong s2)
    {
        return !(s1 == s2.Get());
    }

    public static bool operator ==(Xlong s1, long s2)
    {
        return s1.Get() == s2;
    }

    public static bool operator !=(Xlong s1, long s2)
    {
        return !(s1.Get() == s2);
    }

    // 부등호 비교 연산 오버로딩 
    public static bool operator <(Xlong s1, Xlong s2)
    {
        return s1.Get() < s2.Get();
    }

    public static bool operator >(Xlong s1, Xlong s2)
    {
        return s1.Get() > s2.Get();
    }

    public static bool operator <(long s1, Xlong s2)
    {
        return s1 < s2.Get();
    }

    public static bool operator >(long s1, Xlong s2)
    {
        return s1 > s2.Get();
    }

    public static bool operator <(Xlong s1, long s2)
    {
        return s1.Get() < s2;
    }

    public static bool operator >(Xlong s1, long s2)
    {
        return s1.Get() > s2;
    }


    // 부등호 연산 오버로딩 
    public static bool operator <=(Xlong s1, Xlong s2)
    {
        return s1.Get() <= s2.Get();
    }


    public static bool operator >=(Xlong s1, Xlong s2)
    {
        return s1.Get() >= s2.Get();
    }

    public static bool operator <=(long s1, Xlong s2)
    {
        return s1 <= s2.Get();
    }

    public static bool operator >=(long s1, Xlong s2)
    {
        return s1 >= s2.Get();
    }

    public static bool operator <=(Xlong s1, long s2)
    {
        return s1.Get() <= s2;
    }

    public static bool operator >=(Xlong s1, long s2)
    {
        return s1.Get() >= s2;
    }
}
