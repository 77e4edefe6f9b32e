using System;
using System.Collections.Generic;
using System.Globalization;

namespace SOLTEBEX
{
    /// <summary>
    /// Base for scale drivers: it stores a display name and an identifier string, and every
    /// capability query defaults to false and every command string to null until a subclass
    /// overrides it.
    /// </summary>
    public abstract class ScaleMain
    {
        //!!! Need to set the name of the scale and GUID for correct work application
		public String  _8F2D4FE743AC4FE68341B883BCAC3C47;
		/// <summary>
		/// Written only through _D1836303801C42ECB5E79CF8C72099AF and read only through
		/// _366000CFEF1C480AA45705B717805CC1; ScaleInfo fills it with its identifier.
		/// </summary>
		private String  _E8929A10B5B8411BA350B23591A31C38;
		
		
		//Initial
		protected ScaleMain() //constructor
        {
        }
		//End Initial 

		#region Standard processing of the data 
        //Standard processing of the data
		public static double _C30C2E3256EA4A47B596F602551D026C(string d) //cast double
        {
			// All spaces are stripped and dots become commas, so a reading such as "1 234.5"
			// becomes "1234,5" and the de-DE culture, whose decimal separator is the comma, parses
			// it as 1234.5.
			d = d.Replace(" ",string.Empty);
			try
			{
			return Convert.ToDouble(d.Replace(".",","),System.Globalization.CultureInfo.GetCultureInfo("de-DE"));
			}
			catch
			{
				// Any conversion error is replaced by this generic exception, so callers only ever
				// see "Parsing failed" and not the original cause.
				throw new Exception("Parsing failed");
			}
        }	
        #endregion Standard processing of the data 

        #region Abstract methods and properties (external interface)

		//User Interface
        public String _B15731220C7A4FBE934812E35E2A0A12()
        {
			return _8F2D4FE743AC4FE68341B883BCAC3C47;
        }

		//GUID
		public String _366000CFEF1C480AA45705B717805CC1()
		{
			return _E8929A10B5B8411BA350B23591A31C38;	
		}
		
		public void _A3C43204B59F486A95D313F98F8628C8(String s)
		{
			_8F2D4FE743AC4FE68341B883BCAC3C47 = s;
		}
		
		
		public void _D1836303801C42ECB5E79CF8C72099AF(String s)
		{
			_E8929A10B5B8411BA350B23591A31C38 = s;
		}
        
		//general methods
        public virtual object[] _74DEEE3589B443DB867ECEAB28501D01(List<string> data)
        {
            // The base decoder returns null; callers must handle null unless a subclass supplies
            // the three-list result that ScaleInfo builds.
            return null;
        }

        /// <summary>
        /// These flags all default to false, so a subclass opts into each operation by overriding
        /// the matching flag.
        /// </summary>
        public virtual bool _FD6343B14D1743A4AB75310E34227611()//need besp op
        {
            return false;
        }
		
        public virtual bool _15D9FCA517E64E85AF61FC1ECAA785AF()//need set unit
        {
            return false;
        }
		
        public virtual bool _EE6BDF1BABE249F69B9B5244E789510B()//need set hold
        {
            return false;
        }

		public virtual bool _518EA600F7184E7BBA9FC1F086C902A3()
        {
            return false;
        }
        
		public virtual bool _6BAAD2EAF9ED4379B82FFE42A646FDC3()//need set zero
        {
            return false;
        } 

		public virtual bool _67805CDE68264239BB2BBAB4D6202080()//need clear capacity
        {
            return false;
        }

		
		//for sync time need sync
        public virtual bool _C67276ED9CF5492E91A01C8600923AA5()
        {
            return false;
        }

		//for sync time need check zero
        public virtual bool _3C7AF341A4D5424A9FCF81193D33B5E8()
        {
            return false;
        }


		//operation command for scale
        public virtual String _28BA7E2DB05D4CFC9C5AF73113223A9C() //op
        {
            return null;
        }

        public virtual String _2527B5E6D41D42CC9211066A2851CC60() //unit
        {
            return null;
        }

        public virtual String _DC8154DE1FAB4E9FB7D9BCAD1B5F84ED() //Hold
        {
            return null;
        }

        public virtual String _059EBFD8218845549321F3403EC5B0F3() //zero
        {
            return null;
        }

        public virtual String _A50DD9FC76864759A7373391650AED61() //tara
        {
            return null;
        }

        public virtual String _5F910CE05722412C92561BB0788A6EA3() //clear tara
        {
            return null;
        }
		
		public virtual String _4670ED9BA5BD4C3FAE4E188DFDCDF4CE() //need sync
        {
            return null;
        }

        public virtual String _D9270C049B4349D896F2868146F07F2F() //need read zero
        {
            return null;
        }


        #endregion Abstract methods and properties (external interface)
	} 

	/// <summary>
	/// Serial-output decoder for one scale model; the constructor registers its name and identifier
	/// through the base setters.
	/// </summary>
	public class ScaleInfo:ScaleMain
    {
        public ScaleInfo()
            : base()
       {
            _A3C43204B59F486A95D313F98F8628C8("MITEZA-BSH Serie");
            _D1836303801C42ECB5E79CF8C72099AF("BF590F230D4F48EDB5AA70A6CCB1F7E1");
        }


        //Override methods
        public override object[] _74DEEE3589B443DB867ECEAB28501D01(List<String> _2F25F298A2DE4AEFBD041446D3862C0A) //general decoding method. is using for sync
        {
            //RESULT DATATYPE
            object[] result = new object[3];
            List<double> ScaleData = new List<double> ();
            List<DateTime> ScaleDataTime = new List<DateTime> ();
            List<string> ScaleDataUnit = new List<string> ();
            for (int i = 0; i < _2F25F298A2DE4AEFBD041446D3862C0A.Count; i++)
            {
                // Only lines longer than 15 characters are considered, which guarantees at least
                // 13 characters remain after the prefix and optional '+' are removed, so the
                // five-character unit split below cannot go out of range.
                if (_2F25F298A2DE4AEFBD041446D3862C0A[i].Length > 15)
                {
                    if ((_2F25F298A2DE4AEFBD041446D3862C0A[i][0] == 'W') || (_2F25F298A2DE4AEFBD041446D3862C0A[i][0] == 'M'))
                    {
					string s =_2F25F298A2DE4AEFBD041446D3862C0A[i];
					// The first two characters (the W or M letter and the character after it) are
					// dropped, then a leading '+' if present.
					s = s.Remove(0,2);
					
					if(s[0]=='+')
						{
							s = s.Remove(0,1);
						}
                        //Need replace space
                        String valueText = s.Remove(s.Length - 5, 5).Replace(" ", string.Empty).Replace('.', ',');
                        String unitText = s.Remove(0, s.Length - 5).Replace(" ", string.Empty).Replace("\r\n", string.Empty);
                        // A line that fails to parse adds nothing to any list, so the value, time
                        // and unit lists stay aligned index by index.
                        try
                        {
                            CultureInfo ci = new CultureInfo("de-DE");
                            double value = double.Parse(valueText, ci);
                            ScaleData.Add(value);
                            ScaleDataUnit.Add(unitText);
                            // The timestamp is the moment of decoding, not the moment the scale
                            // sent the line.
                            ScaleDataTime.Add(DateTime.Now);

                        }
                        catch
                        {

                        }
                    }
                }


            }

            // The caller's list is emptied, including the lines that were skipped or failed, so
            // each batch is decoded only once.
            _2F25F298A2DE4AEFBD041446D3862C0A.Clear();

            // Slot 0 holds the weights, slot 1 the times and slot 2 the units, all matched by
            // index.
            result[0] = ScaleData;
            result[1] = ScaleDataTime;
            result[2] = ScaleDataUnit;
            return result;

        }
	}
}
