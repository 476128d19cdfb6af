// Stand-in for LINE's HSP game-platform SDK (no device, no LINE account): the result handed to
// every callback. Code 0 is success.
public class HSPResult
{
	int _code;
	string _detail;

	public HSPResult(int code, string detail)
	{
		_code = code;
		_detail = detail;
	}

	public bool IsSuccess()
	{
		return _code == 0;
	}

	public int GetCode()
	{
		return _code;
	}

	public string GetDetail()
	{
		return _detail;
	}
}
