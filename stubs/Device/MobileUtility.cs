// Stand-in for the phone plug-in MobileUtility (installed-app checks), written from this project's calls.
public static class MobileUtility
{
	public static bool CheckFacebook()
	{
		return false;
	}

	public static bool CheckInstagram()
	{
		return false;
	}

	public static bool CheckTwitter()
	{
		return false;
	}
}
