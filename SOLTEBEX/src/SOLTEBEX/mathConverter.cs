/*
 * Converts weights among five units named "Kg", "Lb", "g", "Ct" and "Oz", each pair through its
 * own static method that multiplies or divides by a fixed factor. convertUnit picks that method
 * from the two unit names. Every converter answers -1 for a negative weight, and convertUnit
 * answers 0 for a pair it does not know.
 */
namespace SOLTEBEX
{
    public class mathConverter
    {
        
        /// <summary>
        /// Konvertiert Gramm in kg.
        /// </summary>
        public static double gramToKg(double gram) {
            // Every converter opens with this test, so -1 stands for a negative input; a valid
            // result is never negative because all factors are positive. Zero gives 0, and NaN
            // fails the test and passes through as NaN.
            if (gram < 0) {
                return -1;
            }
            
                return gram / 1000;
          
         }
        /// <summary>
        /// Konvertiert Gramm in lb.
        /// </summary>
        public static double gramToLb(double gram)
        {
            if (gram < 0)
            {
                return -1;
            }

            // Divides by 453.592 grams per pound, so 907.184 g gives 2 lb.
            return gram / 453.592;

        }
        /// <summary>
        /// Konvertiert Gramm in ct.
        /// </summary>
        public static double gramToCt(double gram)
        {
            if (gram < 0)
            {
                return -1;
            }

            // A carat is 0.2 g, so 1 g gives 5 ct and 10 g gives 50 ct.
            return gram / 0.2f;

        }
        /// <summary>
        /// Konvertiert Gramm in oz.
        /// </summary>
        public static double gramToOz(double gram)
        {
            if (gram < 0)
            {
                return -1;
            }

            // Divides by 28.3495231 grams per ounce, so 56.6990462 g gives 2 oz.
            return gram / 28.3495231;

        }
        /// <summary>
        /// Konvertiert Kg in gramm.
        /// </summary>
        /// <returns>Gewicht in Gramm</returns>
        public static double kgToGram(double kg) {
            if (kg < 0)
            {
                return -1;
            }
            
                return kg*1000;
            
        }


        /// <summary>
        /// Konvertiert Kg in lb.
        /// </summary>
        /// <returns>Gewicht in lb</returns>
        public static double kgToLb(double kg) {
            if (kg < 0) {
                return -1;
            }
            
                // Multiplies by 2.2046 pounds per kilogram, so 2 kg gives 4.4092 lb.
                return kg*2.2046;
            
        }

        /// <summary>
        /// Konvertiert Kg in ct.
        /// </summary>
        /// <returns>Gewicht in ct</returns>
        public static double kgToCt(double kg)
        {
            if (kg < 0)
            {
                return -1;
            }

            // 5000 carats per kilogram, the 1000 g of a kilogram divided by 0.2 g per carat.
            return kg * 5000;

        }
        /// <summary>
        /// Konvertiert Kg in oz.
        /// </summary>
        /// <returns>Gewicht in oz</returns>
        public static double kgToOz(double kg)
        {
            if (kg < 0)
            {
                return -1;
            }

            return kg * 35.274;

        }

        public static double lbToGramm(double lb)
        {
            if (lb < 0)
            {
                return -1;
            }

            return lb * 453.592;
        }

        public static double lbToKg(double lb)
        {
            if (lb < 0)
            {
                return -1;
            }

            return lb * 0.453592;
        }

        public static double lbToCt(double lb)
        {
            if (lb < 0)
            {
                return -1;
            }

            return lb * 2267.96;
        }

        public static double lbToOz(double lb)
        {
            if (lb < 0)
            {
                return -1;
            }

            // 16 ounces per pound, so 0.5 lb gives 8 oz.
            return lb * 16.0;
        }

        public static double ctToGramm(double ct)
        {
            if (ct < 0)
            {
                return -1;
            }

            return ct*0.2f;
        }

        public static double ctToKg(double ct)
        {
            if (ct < 0)
            {
                return -1;
            }

            // Goes through grams first, then 1000 g per kg: 5000 ct gives 1000 g and then 1 kg.
            return (ct * 0.2f)/1000;
        }
        public static double ctToLb(double ct)
        {
            if (ct < 0)
            {
                return -1;
            }

            // Also goes through grams, then divides by 453.6 grams per pound: 2268 ct gives 453.6
            // g and then 1 lb.
            return (ct * 0.2f)/453.6f;
        }
        public static double ctToOz(double ct)
        {
            if (ct < 0)
            {
                return -1;
            }

            return (ct * 0.2f)/28.3495231;
        }

        public static double ozToGramm(double oz)
        {
            if (oz < 0)
            {
                return -1;
            }

            return oz * 28.3495231;
        }
        public static double ozToKg(double oz)
        {
            if (oz < 0)
            {
                return -1;
            }

            // 0.0283495231 kilograms per ounce, the 28.3495231 g of an ounce divided by 1000.
            return oz * 0.0283495231;
        }
        public static double ozToLb(double oz)
        {
            if (oz < 0)
            {
                return -1;
            }

            return oz * 0.0625;
        }
        public static double ozToCt(double oz)
        {
            if (oz < 0)
            {
                return -1;
            }

            // 141.7476155 carats per ounce, the 28.3495231 g of an ounce times 5 carats per gram.
            return oz * 141.7476155;
        }

        /// <summary>
        /// Converts value from unit _old to unit _new by choosing the matching pair method; for
        /// example ("Kg", "Lb", 2) calls kgToLb and gives 4.4092.
        /// </summary>
        public static double convertUnit(string _old, string _new, double value) {
            // Equal names return the value untouched before any pair method runs, so a negative
            // value stays negative here, and an unknown name paired with itself also passes.
            if (_old == _new) {
                return value;
            }
            // Names are compared exactly and case-sensitively, so "kg" or "KG" match no branch and
            // end in 0.
            if (_old == "Kg") {
                switch (_new) {
                    case "Lb":
                        return kgToLb(value);
                    case "g":
                        return kgToGram(value);
                    case "Ct":
                        return kgToCt(value);
                    case "Oz":
                        return kgToOz(value);
                }
            } else if (_old == "Lb") {
                switch (_new)
                {
                    case "Kg":
                        return lbToKg(value);
                    case "g":
                        return lbToGramm(value);
                    case "Ct":
                        return lbToCt(value);
                    case "Oz":
                        return lbToOz(value);
                }
            } else if (_old == "Ct") {
                switch (_new)
                {
                    case "Kg":
                        return ctToKg(value);
                    case "g":
                        return ctToGramm(value);
                    case "Lb":
                        return ctToLb(value);
                    case "Oz":
                        return ctToOz(value);
                }
            } else if (_old == "Oz") {
                switch (_new)
                {
                    case "Kg":
                        return ozToKg(value);
                    case "g":
                        return ozToGramm(value);
                    case "Lb":
                        return ozToLb(value);
                    case "Ct":
                        return ozToCt(value);
                }
            } else if (_old == "g") {
                switch (_new)
                {
                    case "Kg":
                        return gramToKg(value);
                    case "Lb":
                        return gramToLb(value);
                    case "Ct":
                        return gramToCt(value);
                    case "Oz":
                        return gramToOz(value);
                }
            }
            // Reached when _old is not one of the five names or _new has no case in its branch, so
            // the caller gets 0, the same as converting a zero weight.
            return 0;
        }
    }
}
