/*
 * Plain data holder with one flag and two strings, defaulting to false and empty rather than null.
 */
using UnityEngine;

namespace DProject
{
	public class PaymentData
	{
		public bool isNeedServerRetry = false;
		public string sectionID = string.Empty;
		public string payload = string.Empty;
	}
}
