/*
 * Exception that carries a color's name and group for whoever catches it; no message is passed to
 * the base exception.
 */
using System;

namespace ProjectEditor
{
	public class ExceptionInvalidIllumObsOrDensityStatus : System.Exception
	{
		private string m_strColorName;
		private string m_strColorGroup;

		/// <summary>
		/// Both values are stored as given, and nulls are accepted unchecked.
		/// </summary>
		public ExceptionInvalidIllumObsOrDensityStatus(string strColorName, string strColorGroup)
		{
			m_strColorName = strColorName;
			m_strColorGroup = strColorGroup;
		}
		public string ColorName
		{
			get
			{
				return m_strColorName;
			}
		}
		public string ColorGroup
		{
			get
			{
				return m_strColorGroup;
			}
		}
	}
}
