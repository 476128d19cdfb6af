// Stand-in for LINE's notice-board plug-in LGLANUnity (no device, no board UI): the controller
// that LineManager initialises and asks to show boards. There is nothing to show, so every call
// does nothing.
namespace LGLANUnity
{
	public class LGLANUnityController
	{
		public static LGLANUnityController Instance { get; } = new LGLANUnityController();

		public void initialize()
		{
		}

		public void init(string appId, string memberNo, string phase)
		{
		}

		public void showBoard(string category)
		{
		}

		public void showBoardWithTermsId(string category, string termsId, string title)
		{
		}
	}
}
