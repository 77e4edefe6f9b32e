/*
 * Abstract base for scale drivers. A derived class stores its model name and driver ID through
 * set_Name and set_DriverID, and overrides the virtual members it supports; the base versions
 * return false or null.
 */
using System;
using System.Collections.Generic;

namespace SOLTEBEX {
	public abstract class ScaleMain {

		public string ModelName;
		/// <summary>
		/// Private, so it is set only through set_DriverID and read only through
		/// _366000CFEF1C480AA45705B717805CC1.
		/// </summary>
		private string DriverID;

		/// <summary>
		/// Spaces are removed and dots turned into commas before a de-DE conversion, so "1 234.5"
		/// becomes "1234,5" and then 1234.5. Any conversion failure is rethrown as an Exception
		/// with the message "Parsing failed".
		/// </summary>
		public static double StringToDouble(string d) {
			d = d.Replace(" ", string.Empty);
			try {
				return Convert.ToDouble(d.Replace(".", ","), System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
			}
			catch {
				throw new Exception("Parsing failed");
			}
		}

		public string _B15731220C7A4FBE934812E35E2A0A12() {
			return ModelName;
		}

		public string _366000CFEF1C480AA45705B717805CC1() {
			return DriverID;
		}

		public void set_Name(string s) {
			ModelName = s;
		}

		public void set_DriverID(string s) {
			DriverID = s;
		}

		public virtual object[] _74DEEE3589B443DB867ECEAB28501D01(List<string> data)
		{
			// A driver that does not override this gets null instead of the three-list result.
			return null;
		}

		public virtual bool DisablePacking()
		{
			return false;
		}

		public virtual bool GetQuantityStatus()
		{
			return false;
		}

		public virtual bool GetWeightStatus()
		{
			return false;
		}

		public virtual bool GetDensityStatus()
		{
			return false;
		}

		public virtual bool GetPercentageStatus()
		{
			return false;
		}

		public virtual bool GetOnlyLoggingMode()
		{
			return false;
		}

		public virtual bool GetHoldButtonStatus()
		{
			return false;
		}

		public virtual bool GetModeButtonStatus()
		{
			return false;
		}

		public virtual String SendLoggingCommand()
		{
			return null;
		}

		public virtual String SendPrintCommand()
		{
			return null;
		}

		public virtual String SendTareCommand()
		{
			return null;
		}

		public virtual String SendZeroCommand()
		{
			return null;
		}

		public virtual String SendHoldCommand()
		{
			return null;
		}

		public virtual String SendModeCommand()
		{
			return null;
		}

		public virtual String SendUnitCommand()
		{
			return null;
		}

		public virtual String SendCountCommand()
		{
			return null;
		}
	}
}
