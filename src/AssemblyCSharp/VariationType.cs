/*
 * Variation amounts with explicit values, so casting to int yields the amount, e.g. VARIATION_500
 * gives 500.
 */
using UnityEngine;

namespace AssemblyCSharp {
	public enum VariationType {
		VARIATION_50 = 50,
		VARIATION_100 = 100,
		VARIATION_155 = 155,
		VARIATION_150 = 150,
		VARIATION_200 = 200,
		VARIATION_250 = 250,
		VARIATION_500 = 500,
		VARIATION_750 = 750,
		VARIATION_1000 = 1000,
		VARIATION_5000 = 5000,
		VARIATION_50000 = 50000,
		VARIATION_500000 = 500000,
		VARIATION_2500000 = 2500000
    }
}	
