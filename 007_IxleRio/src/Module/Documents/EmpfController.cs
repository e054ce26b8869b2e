/*
 * Holds one lazily created EmpfController instance, returned by GetInstance; the class has no
 * other members.
 */
namespace IxleRio.Module.Documents
{
	/// <summary>
	/// EMPFビューアの制御
	/// </summary>
	public class EmpfController
	{
		private static EmpfController s_empfController = null;

		private EmpfController()
		{ }
		public static EmpfController GetInstance()
		{
			if (s_empfController == null)
			{
				s_empfController = new EmpfController();
			}
			return s_empfController;
		}
	}
}
