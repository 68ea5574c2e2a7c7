/*
 * Evaluates fitted closed-form curves of x, y and z and combines them into results for two groups,
 * listnate and jehlicnate, in several variants (_PM75_ v15, v3, v6, and the PM10-named ones). Each
 * combining method first returns -1 when x is too small for the given z (and usually y). Otherwise
 * it blends curves fitted at y = 3, 7 and 11 with linear weights and extrapolates beyond 11. It
 * then adds difference or correction terms. The U* wrappers multiply that result by a porosity
 * polynomial in p and, for some, a factor k. Two further regions compute a bearing and distance
 * between points and linear weights between neighbouring 45-degree sectors.
 */
using System;

namespace AlriMex
{
	/// <summary>
	/// Has only static methods and no fields, so every method depends only on its arguments and
	/// calls may come in any order.
	/// </summary>
	public class Vypocty
	{
		#region Pomocne vypocty

		/// <summary>
		/// Real cube root for any sign. Math.Pow returns NaN for a negative base with a fractional
		/// exponent, so the root is taken of the magnitude and the sign is put back; for example,
		/// -8 gives -2. The height-blending methods use it to slow the growth of values
		/// extrapolated above y = 11.
		/// </summary>
		private static double KubickaOdmocnina(double hodnota)
		{
			double koren = Math.Pow(Math.Abs(hodnota), 0.3333333333333333);
			return hodnota < 0d ? -koren : koren;
		}

		/// <summary>
		/// Straight line in z through (20, hodnota20) and (80, hodnota80), equal to hodnota20 +
		/// (hodnota80 - hodnota20)/60·(z - 20). With hodnota20 = 10, hodnota80 = 40 and z = 50, the
		/// slope is 0.5 and the result is 25. A z outside 20–80 is extrapolated, not clamped.
		/// </summary>
		private static double InterpolaceSirky(double hodnota20, double hodnota80, double z)
		{
			return (hodnota80 - hodnota20) / 60d * z + hodnota20 - (hodnota80 - hodnota20) / 60d * 20d;
		}

		/// <summary>
		/// Logistic-derivative peak. With e = exp(-(hodnota - stred)/sirka) it returns 4e/(1+e)²,
		/// which is exactly 1 at hodnota = stred and falls toward 0 symmetrically on both sides.
		/// One sirka away, e = exp(-1) ≈ 0.368 and the result is ≈ 0.786. sirka must be non-zero.
		/// </summary>
		private static double Vrchol(double hodnota, double stred, double sirka)
		{
			double exponent = Math.Exp(-(hodnota - stred) / sirka);
			return 4d * exponent / ((1d + exponent) * (1d + exponent));
		}

		/// <summary>
		/// Chooses among three fitted pieces of the H11 v15 curve. Below the x threshold from
		/// PM75_H11_v15_ifthenbod(z), cast1a is used when z &lt; 20 and cast1b otherwise. At or
		/// beyond the threshold, cast2 is used.
		/// </summary>
		private static double PM75_H11_v15_zvolena(double x, double z)
		{
			if (x < PM75_H11_v15_ifthenbod(z))
				return z < 20d ? PM75_H11_v15_cast1a(x, z) : PM75_H11_v15_cast1b(x, z);
			return PM75_H11_v15_cast2(x, z);
		}

		/// <summary>
		/// Two-piece choice for H11 v3. For z = 20 the threshold is about 23.27, so x = 20 takes
		/// cast1, which depends on x alone, and x = 30 takes cast2.
		/// </summary>
		private static double PM75_H11_v3_zvolena(double x, double z)
		{
			return x < PM75_H11_v3_ifthenbod(z) ? PM75_H11_v3_cast1(x) : PM75_H11_v3_cast2(x, z);
		}

		#endregion

		#region PM7,5

		/// <summary>
		/// Sixth-degree polynomial in p divided by a fixed constant of about 0.4952. At p = 0 only
		/// the constant term remains, giving about 0.8075. At p = 1 the coefficients nearly cancel
		/// and the result is about 0.002. It is the multiplier of every UL_PM75_* and UJ_PM75_*
		/// wrapper.
		/// </summary>
		public static double Porosita_PM75(double p)
		{
			double polynom = -15.089 * Math.Pow(p, 6d) + 48.174 * Math.Pow(p, 5d) - 59.159 * Math.Pow(p, 4d) + 35.679 * Math.Pow(p, 3d) - 11.796 * Math.Pow(p, 2d) + 1.7921 * p + 0.3999;
			return polynom / (0.497258721234375 - 0.00201102556335714);
		}

		/// <summary>
		/// The -1 that listnate_PM75_v15 returns for rejected inputs is scaled too, so a rejected
		/// input yields -Porosita_PM75(p), not -1.
		/// </summary>
		public static double UL_PM75_v15(double p, double x, double y, double z)
		{
			return Porosita_PM75(p) * listnate_PM75_v15(x, y, z);
		}

		/// <summary>
		/// Same as UL_PM75_v15 for variant v3.
		/// </summary>
		public static double UL_PM75_v3(double p, double x, double y, double z)
		{
			return Porosita_PM75(p) * listnate_PM75_v3(x, y, z);
		}

		/// <summary>
		/// Same as UL_PM75_v15 for variant v6.
		/// </summary>
		public static double UL_PM75_v6(double p, double x, double y, double z)
		{
			return Porosita_PM75(p) * listnate_PM75_v6(x, y, z);
		}

		/// <summary>
		/// Porosity times the jehlicnate result, which already includes the difference terms; the
		/// -1 rejection value is scaled the same way.
		/// </summary>
		public static double UJ_PM75_v15(double p, double x, double y, double z)
		{
			return Porosita_PM75(p) * jehlicnate_PM75_v15(x, y, z);
		}

		public static double UJ_PM75_v3(double p, double x, double y, double z)
		{
			return Porosita_PM75(p) * jehlicnate_PM75_v3(x, y, z);
		}

		public static double UJ_PM75_v6(double p, double x, double y, double z)
		{
			return Porosita_PM75(p) * jehlicnate_PM75_v6(x, y, z);
		}

		/// <summary>
		/// Difference term that jehlicnate_PM75_v6 adds to the H11 curve. It uses two fits in ln x,
		/// dolni for z = 20 and horni for z = 80, blended linearly in z by InterpolaceSirky. x must
		/// be positive and not 1, because several terms divide by powers of ln x and ln 1 = 0.
		/// </summary>
		public static double JLdiff_PM75_H11_v6(double x, double z)
		{
			double lx = Math.Log(x);
			double dolni = 8110.19620040873 - 1698.25304623898 * lx - 20769.4940472179 / lx + 175.317304558261 * Math.Pow(lx, 2d) + 27533.2399362685 / Math.Pow(lx, 2d) - 5.78652664396438 * Math.Pow(lx, 3d) - 14689.021850154 / Math.Pow(lx, 3d) - 0.163104493707755 * Math.Pow(lx, 4d);
			double horni = -15786.6647584062 + 3273.80186159147 * lx + 39932.7386561652 / lx - 330.559216084642 * Math.Pow(lx, 2d) - 50223.4383154745 / Math.Pow(lx, 2d) + 10.5766905553608 * Math.Pow(lx, 3d) + 24650.1859439558 / Math.Pow(lx, 3d) + 0.302156622611667 * Math.Pow(lx, 4d);
			return InterpolaceSirky(dolni, horni, z);
		}

		/// <summary>
		/// Same scheme as JLdiff_PM75_H11_v6 with v3 coefficients.
		/// </summary>
		public static double JLdiff_PM75_H11_v3(double x, double z)
		{
			double lx = Math.Log(x);
			double dolni = -3603.74180871216 + 715.431730064659 * lx + 9583.38355414604 / lx - 70.0373203827999 * Math.Pow(lx, 2d) - 12542.041655206 / Math.Pow(lx, 2d) + 2.22199129239673 * Math.Pow(lx, 3d) + 6313.80743233556 / Math.Pow(lx, 3d) + 0.0638300212526094 * Math.Pow(lx, 4d);
			double horni = 2279.25825158866 - 671.103898238542 * lx - 3697.050337225 / lx + 90.2575723989969 * Math.Pow(lx, 2d) + 2751.60599413981 / Math.Pow(lx, 2d) - 3.84353265690608 * Math.Pow(lx, 3d) - 743.234021453232 / Math.Pow(lx, 3d) - 0.0977385304295268 * Math.Pow(lx, 4d);
			return InterpolaceSirky(dolni, horni, z);
		}

		/// <summary>
		/// Same scheme for v15; the z = 80 fit here reaches 1/ln⁴ x and ln⁵ x terms.
		/// </summary>
		public static double JLdiff_PM75_H11_v15(double x, double z)
		{
			double lx = Math.Log(x);
			double dolni = 17444.1469768245 - 3937.13719672219 * lx - 40866.0219272628 / lx + 434.191929916617 * Math.Pow(lx, 2d) + 48637.0298082669 / Math.Pow(lx, 2d) - 15.452510820556 * Math.Pow(lx, 3d) - 23133.8782157351 / Math.Pow(lx, 3d) - 0.421762314226576 * Math.Pow(lx, 4d);
			double horni = 416257.369565581 - 101869.135489332 * lx - 1.04501281088903e+06 / lx + 14788.9229736879 * Math.Pow(lx, 2d) + 1.58293047579343e+06 / Math.Pow(lx, 2d) - 1122.29809960963 * Math.Pow(lx, 3d) - 1.32731882772305e+06 / Math.Pow(lx, 3d) + 26.3089406864161 * Math.Pow(lx, 4d) + 472807.572685561 / Math.Pow(lx, 4d) + 0.883214021602138 * Math.Pow(lx, 5d);
			return InterpolaceSirky(dolni, horni, z);
		}

		/// <summary>
		/// Same scheme for the H7 curve of v6.
		/// </summary>
		public static double JLdiff_PM75_H7_v6(double x, double z)
		{
			double lx = Math.Log(x);
			double dolni = -10326.8703896475 + 2131.98802591503 * lx + 26671.2280921682 / lx - 217.851155556993 * Math.Pow(lx, 2d) - 34553.0215547199 / Math.Pow(lx, 2d) + 7.22504615567941 * Math.Pow(lx, 3d) + 17508.6219842652 / Math.Pow(lx, 3d) + 0.203415179255788 * Math.Pow(lx, 4d);
			double horni = -13294.5861616973 + 2682.18962777999 * lx + 34973.9980530967 / lx - 266.529062493569 * Math.Pow(lx, 2d) - 46057.3247566381 / Math.Pow(lx, 2d) + 8.483623908073 * Math.Pow(lx, 3d) + 23701.6751408402 / Math.Pow(lx, 3d) + 0.243136991157509 * Math.Pow(lx, 4d);
			return InterpolaceSirky(dolni, horni, z);
		}

		/// <summary>
		/// Here the z = 20 fit is a rational function of x itself, so it stays defined at x = 1.
		/// The z = 80 fit still divides by powers of ln x.
		/// </summary>
		public static double JLdiff_PM75_H7_v3(double x, double z)
		{
			double dolni = (-0.135883444859073 + 0.180642643391451 * x + 0.0131902054262942 * Math.Pow(x, 2d) + 0.000170688439151939 * Math.Pow(x, 3d) - 3.05919755197759e-06 * Math.Pow(x, 4d)) / (1d - 0.123387028212204 * x + 0.00566838433305413 * Math.Pow(x, 2d) - 1.80200490842652e-05 * Math.Pow(x, 3d) - 2.54678125450405e-07 * Math.Pow(x, 4d));
			double lx = Math.Log(x);
			double horni = -147942.286140878 + 25054.5193125353 * lx + 524807.685591914 / lx - 2359.26041485247 * Math.Pow(lx, 2d) - 1.13646305036869e+06 / Math.Pow(lx, 2d) + 96.9657751867604 * Math.Pow(lx, 3d) + 1.45960032099934e+06 / Math.Pow(lx, 3d) + 0.0311959618565169 * Math.Pow(lx, 4d) - 1.01131496258373e+06 / Math.Pow(lx, 4d) - 0.0436192987892278 * Math.Pow(lx, 5d) + 287206.255259682 / Math.Pow(lx, 5d);
			return InterpolaceSirky(dolni, horni, z);
		}

		/// <summary>
		/// The v15 H7 difference term reuses the v3 one unchanged.
		/// </summary>
		public static double JLdiff_PM75_H7_v15(double x, double z)
		{
			return JLdiff_PM75_H7_v3(x, z);
		}

		/// <summary>
		/// H3 difference term for v3; only the z = 20 fit has 1/ln x terms.
		/// </summary>
		public static double JLdiff_PM75_H3_v3(double x, double z)
		{
			double lx = Math.Log(x);
			double dolni = -552.730083180994 - 23.1949884474182 * lx + 3134.1397117985 / lx + 16.3963108915586 * Math.Pow(lx, 2d) - 6054.69318640548 / Math.Pow(lx, 2d) - 1.08794518636287 * Math.Pow(lx, 3d) + 3931.45236988474 / Math.Pow(lx, 3d) - 0.0239137354501206 * Math.Pow(lx, 4d);
			double horni = -44.3914063116157 + 41.9356745369821 * lx - 9.7233477603005 * Math.Pow(lx, 2d) + 0.617251179710928 * Math.Pow(lx, 3d) + 0.0138809383631764 * Math.Pow(lx, 4d);
			return InterpolaceSirky(dolni, horni, z);
		}

		/// <summary>
		/// H3 difference term for v15, used by jehlicnate_PM75_v15 below y = 7.
		/// </summary>
		public static double JLdiff_PM75_H3_v15(double x, double z)
		{
			double lx = Math.Log(x);
			double dolni = -2550.31126487295 + 342.321545405532 * lx + 8673.38297752925 / lx - 14.6157525409977 * Math.Pow(lx, 2d) - 13496.36693413 / Math.Pow(lx, 2d) - 0.371388273472019 * Math.Pow(lx, 3d) + 7761.14169958273 / Math.Pow(lx, 3d);
			double horni = -194.602927103376 + 9.56654424259648 * lx + 1078.75578469169 / lx + 0.445555128814617 * Math.Pow(lx, 2d) - 2075.71721014777 / Math.Pow(lx, 2d) + 0.00373135085949049 * Math.Pow(lx, 3d) + 1295.34627060334 / Math.Pow(lx, 3d);
			return InterpolaceSirky(dolni, horni, z);
		}

		/// <summary>
		/// Builds the jehlicnate v15 result from height curves that each carry their difference
		/// term. Below y = 7, the weights (0.25y - 0.75) and (1.75 - 0.25y) blend H7 and H3 and
		/// always sum to 1. y = 3 gives pure H3, y = 7 gives pure H7 and y = 5 gives half of each.
		/// y &lt; 3 extrapolates: y = 1 gives weights -0.5 and 1.5. The result is capped at 99.99
		/// but has no lower bound.
		/// </summary>
		public static double jehlicnate_PM75_v15(double x, double y, double z)
		{
			double vysledek;
			// Rejection test. With z = 20 and y = 9, x must be at least 34 to be evaluated;
			// otherwise -1 is returned.
			if (x < z + y + 5d)
				vysledek = -1d;
			else if (y < 7d)
				vysledek = (0.25 * y - 0.75) * (PM75_H7_v15(x, z) + JLdiff_PM75_H7_v15(x, z)) + (1.75 - 0.25 * y) * (PM75_H3_v15(x, z) + JLdiff_PM75_H3_v15(x, z));
			else
			{
				// The selected H11 piece is computed once and shared by both branches below.
				double h11 = PM75_H11_v15_zvolena(x, z);
				// The weights (0.25y - 1.75) and (2.75 - 0.25y) are 0 and 1 at y = 7 and 1 and 0
				// at y = 11; y = 9 gives 0.5 each.
				if (y <= 11d)
					vysledek = (0.25 * y - 1.75) * (h11 + JLdiff_PM75_H11_v15(x, z)) + (2.75 - 0.25 * y) * (PM75_H7_v15(x, z) + JLdiff_PM75_H7_v15(x, z));
				else
				{
					// Above 11, the H11 - H7 gap is divided by 4, the spacing of the two curves in
					// y, then multiplied by y - 11 and passed through a cube root. For an H11
					// total of 40, an H7 total of 32 and y = 15: (8/4)·4 = 8, whose cube root is
					// 2, so the result is 42.
					double rozdil = (h11 + JLdiff_PM75_H11_v15(x, z) - PM75_H7_v15(x, z) - JLdiff_PM75_H7_v15(x, z)) / 4d * (y - 11d);
					vysledek = h11 + JLdiff_PM75_H11_v15(x, z) + KubickaOdmocnina(rozdil);
				}
			}
			// Upper cap only. The -1 rejection value passes through unchanged.
			if (vysledek > 99.99)
				vysledek = 99.99;
			return vysledek;
		}

		/// <summary>
		/// v6 has no H3 curve. One H7/H11 blend covers every y up to 11, so y below 7 extrapolates
		/// with a negative H11 weight: y = 5 gives -0.5 and 1.5.
		/// </summary>
		public static double jehlicnate_PM75_v6(double x, double y, double z)
		{
			double vysledek;
			if (x < z + y + 5d)
				vysledek = -1d;
			else if (y <= 11d)
				vysledek = (0.25 * y - 1.75) * (PM75_H11_v6(x, z) + JLdiff_PM75_H11_v6(x, z)) + (2.75 - 0.25 * y) * (PM75_H7_v6(x, z) + JLdiff_PM75_H7_v6(x, z));
			else
			{
				// Same cube-root extrapolation as jehlicnate_PM75_v15. The curves are evaluated
				// again here rather than reused from a variable.
				double rozdil = (PM75_H11_v6(x, z) + JLdiff_PM75_H11_v6(x, z) - PM75_H7_v6(x, z) - JLdiff_PM75_H7_v6(x, z)) / 4d * (y - 11d);
				vysledek = PM75_H11_v6(x, z) + JLdiff_PM75_H11_v6(x, z) + KubickaOdmocnina(rozdil);
			}
			if (vysledek > 99.99)
				vysledek = 99.99;
			return vysledek;
		}

		/// <summary>
		/// Correction paired with PM75_H7_v3. It is a series in powers of x and 1/x up to the
		/// fourth, times 4.527·exp(-z/2.648). That z factor is 4.527 at z = 0, about 1.665 at z =
		/// 2.648 and about 0.0024 at z = 20, so the correction fades quickly as z grows. x must be
		/// non-zero.
		/// </summary>
		public static double PM75_H7_v3_korekce(double x, double z)
		{
			double polynom = -16.3460282906802 + 0.117561280044153 * x + 813.265679657332 / x - 0.000535972050307471 * Math.Pow(x, 2d) - 30798.8775619851 / Math.Pow(x, 2d) + 1.63690623826666e-06 * Math.Pow(x, 3d) + 532359.498827207 / Math.Pow(x, 3d) - 1.91640421047444e-09 * Math.Pow(x, 4d) - 2.89340618230903e+06 / Math.Pow(x, 4d);
			double utlum = 4.52726326246725 * Math.Exp(-z / 2.64848146740809);
			return polynom * utlum;
		}

		/// <summary>
		/// Surface cubic in ln x and in ln z, with cross terms, in nested (Horner) form. x and z
		/// must be positive; z = 0 makes ln z infinite.
		/// </summary>
		public static double PM75_H11_v6(double x, double z)
		{
			double lx = Math.Log(x);
			double lz = Math.Log(z);
			return 61.8172057864096 + lx * (-164.240493376986 + lx * (54.5744374309239 + lx * -5.47917934855388)) + lz * (197.590315869424 + lz * (-10.8639506757759 + lz * 2.66300871374597)) + lx * lz * (-52.5894833887994 + lz * -3.98590205873429 + lx * 7.49024732809795);
		}

		/// <summary>
		/// Same kind of ln x / ln z surface as PM75_H11_v6, written with explicit powers.
		/// </summary>
		public static double PM75_H7_v6(double x, double z)
		{
			double lx = Math.Log(x);
			double lz = Math.Log(z);
			return -184.067193559982 + 27.5771800144532 * lx + 127.471892875847 * lz + 5.96652437067561 * Math.Pow(lx, 2d) - 13.0320916961957 * Math.Pow(lz, 2d) - 24.5225320184773 * lx * lz - 1.38161903831784 * Math.Pow(lx, 3d) + 2.42331091119586 * Math.Pow(lz, 3d) - 2.61814429146479 * lx * Math.Pow(lz, 2d) + 3.76938610294571 * Math.Pow(lx, 2d) * lz;
		}

		/// <summary>
		/// Sum of three parts. The first is a rational function of x and ln z. The second is a
		/// polynomial in x plus a polynomial in z with no constant term. The third is another
		/// polynomial in x plus quadratic terms in ln z. x enters directly, not through a
		/// logarithm; z must be positive.
		/// </summary>
		public static double PM75_H3_v3(double x, double z)
		{
			double lz = Math.Log(z);
			double citatel = -0.635905514615562 + x * -0.0125600719760842 + lz * (10.5459746058714 + lz * (-2.26707601752168 + lz * 0.0896959749821644));
			double jmenovatel = 1d + x * (0.000523423105363527 + x * (2.25087551445006e-06 + x * -1.13790106205965e-08)) + lz * -0.203677227989992;
			double zlomek = citatel / jmenovatel;
			double polynomX = -13.4745189819692 + x * (0.812722733027296 + x * (-0.0154263788692688 + x * (0.000118719605597059 + x * (-3.98628650125632e-07 + x * 4.85147090725691e-10))));
			double polynomZ = z * (0.140941309838998 + z * (-0.00353463172942199 + z * (3.71523646424795e-05 + z * -1.35283704518576e-07)));
			double druhy = polynomX + polynomZ;
			double polynomX2 = 12.8031211975554 + x * (-0.648197406193997 + x * (0.0125524155093928 + x * (-9.69443102591597e-05 + x * (3.2422315852464e-07 + x * -3.91505759908182e-10))));
			double logZ = lz * (-2.22802663895372 + lz * 0.290059692359299);
			double treti = polynomX2 + logZ;
			return zlomek + druhy + treti;
		}

		/// <summary>
		/// ln x / ln z surface plus a constant and a product of one exponential in x and one in z;
		/// x and z must be positive.
		/// </summary>
		public static double PM75_H7_v3(double x, double z)
		{
			double lx = Math.Log(x);
			double lz = Math.Log(z);
			double zaklad = -92.6706875568132 + lx * (-0.63940276007872 + lx * (9.54990787005957 + lx * -1.6798688788295)) + lz * (134.089026083144 + lz * (-8.26204248373894 + lz * 2.73493633764831)) + lx * lz * (-32.7322216609106 + lz * -4.03261755138607 + lx * 5.33875371293647);
			double expX = Math.Exp(-x / 3.29620989985302);
			double expZ = Math.Exp(-z / -3.19828700894057);
			double doplnek = -0.189271481240639 + 53.9770987751766 * expX * expZ;
			return zaklad + doplnek;
		}

		/// <summary>
		/// Power-law product 44.94·x^-0.420·z^0.465, plus a surface cubic in ln x and in plain z
		/// with cross terms. At z = 0 the power term vanishes, but x must still be positive.
		/// </summary>
		public static double PM75_H3_v15(double x, double z)
		{
			double mocninaX = Math.Pow(x, -0.420193908901926);
			double mocninaZ = Math.Pow(z, 0.464562215857486);
			double soucin = 44.935704411134 * mocninaX * mocninaZ;
			double lx = Math.Log(x);
			double polynom = -58.1257084076644 + lx * (22.9047814909078 + lx * (-1.81345342958451 + lx * -0.0819193343665678)) + z * (2.9895241651443 + z * (0.00959769175739192 + z * 1.17046445110478e-05)) + lx * z * (-1.33825614258934 + z * -0.00224837952636427 + lx * 0.14938174627861);
			return soucin + polynom;
		}

		/// <summary>
		/// Sum of an ln x / ln z surface and an ln x / z surface with cross terms.
		/// </summary>
		public static double PM75_H7_v15(double x, double z)
		{
			double lx = Math.Log(x);
			double lz = Math.Log(z);
			double prvni = -263.805074451016 + lx * (137.78940606897 + lx * (-25.9854509530096 + lx * 1.28391043503842)) + lz * (95.5320479972725 + lz * (-13.6655619842782 + lz * 2.52507156360737)) + lx * lz * (-11.5296472633856 + lz * -2.62973742540625 + lx * 2.50057618263187);
			double druhy = 27.3964075443491 + lx * (-23.9129925695656 + lx * (6.59886408475554 + lx * -0.580433601382136)) + z * (1.50343275034591 + z * (0.00588796286745785 + z * 2.86526824496316e-06)) + lx * z * (-0.722026667898485 + z * -0.00123900118498019 + lx * 0.0841438900268185);
			return prvni + druhy;
		}

		/// <summary>
		/// Piece used at or beyond the H11 v15 threshold: an ln x / ln z surface plus a surface
		/// cubic in 1/x and in z.
		/// </summary>
		public static double PM75_H11_v15_cast2(double x, double z)
		{
			double lx = Math.Log(x);
			double lz = Math.Log(z);
			double ix = 1d / x;
			double prvni = -306.009596737785 + lx * (175.274323021649 + lx * (-33.0230113200767 + lx * 1.5683169234838)) + lz * (44.6970914361056 + lz * (-10.8074905746835 + lz * 2.26685961212666)) + lx * lz * (4.833823446249 + lz * -3.17930992271816 + lx * 1.55104432684647);
			double druhy = -5.28236770086408 + ix * (1162.53256326068 + ix * (-56071.9599146129 + ix * 787479.771833587)) + z * (0.263728592985816 + z * (-0.00142440094150055 + z * 2.57389720707698e-06)) + ix * z * (-58.4736823763328 + z * 0.168968459000987 + ix * 2648.04755357636);
			return prvni + druhy;
		}

		/// <summary>
		/// Piece used below the threshold when z &lt; 20; cubic in x and in ln z with cross terms.
		/// </summary>
		public static double PM75_H11_v15_cast1a(double x, double z)
		{
			double lz = Math.Log(z);
			return 125.078499514888 + x * (-0.669767060511657 + x * (-0.00895437234142658 + x * 3.61095884021719e-05)) + lz * (-132.812473801187 + lz * (40.2638924567176 + lz * -2.68670479138696)) + x * lz * (1.90822789560684 + lz * -0.334140651182955 + x * -0.00278613626719584);
		}

		/// <summary>
		/// Same form as cast1a with other coefficients, used below the threshold when z ≥ 20.
		/// </summary>
		public static double PM75_H11_v15_cast1b(double x, double z)
		{
			double lz = Math.Log(z);
			return 23.2218041782111 + x * (0.126554929052168 + x * (-0.0132382948550401 + x * 6.32213201920393e-05)) + lz * (8.1944475742781 + lz * (-22.3701064687756 + lz * 6.19969927483875)) + x * lz * (1.31295169423815 + lz * -0.183550975173258 + x * -0.00353839225851291);
		}

		/// <summary>
		/// x threshold between the H11 v15 pieces: the reciprocal of a quartic in z, minus 1. At z
		/// = 0 it is 1/0.006039 - 1 ≈ 164.6.
		/// </summary>
		public static double PM75_H11_v15_ifthenbod(double z)
		{
			return 1d / (0.00603870770491445 + 0.000410070204127216 * z + 1.03905301128586e-06 * Math.Pow(z, 2d) - 5.38511491186428e-08 * Math.Pow(z, 3d) + 3.8793644007879e-10 * Math.Pow(z, 4d)) - 1d;
		}

		/// <summary>
		/// Same banding and cap as jehlicnate_PM75_v15, but built from the bare curves with no
		/// difference terms.
		/// </summary>
		public static double listnate_PM75_v15(double x, double y, double z)
		{
			double vysledek;
			if (x < z + y + 5d)
				vysledek = -1d;
			else if (y < 7d)
				vysledek = (0.25 * y - 0.75) * PM75_H7_v15(x, z) + (1.75 - 0.25 * y) * PM75_H3_v15(x, z);
			else
			{
				double h11 = PM75_H11_v15_zvolena(x, z);
				if (y <= 11d)
					vysledek = (0.25 * y - 1.75) * h11 + (2.75 - 0.25 * y) * PM75_H7_v15(x, z);
				else
					vysledek = h11 + KubickaOdmocnina((h11 - PM75_H7_v15(x, z)) / 4d * (y - 11d));
			}
			if (vysledek > 99.99)
				vysledek = 99.99;
			return vysledek;
		}

		/// <summary>
		/// v6 counterpart of listnate_PM75_v15: a single H7/H11 blend up to 11, then cube-root
		/// extrapolation, capped at 99.99.
		/// </summary>
		public static double listnate_PM75_v6(double x, double y, double z)
		{
			double vysledek;
			if (x < z + y + 5d)
				vysledek = -1d;
			else if (y <= 11d)
				vysledek = (0.25 * y - 1.75) * PM75_H11_v6(x, z) + (2.75 - 0.25 * y) * PM75_H7_v6(x, z);
			else
				vysledek = PM75_H11_v6(x, z) + KubickaOdmocnina((PM75_H11_v6(x, z) - PM75_H7_v6(x, z)) / 4d * (y - 11d));
			if (vysledek > 99.99)
				vysledek = 99.99;
			return vysledek;
		}

		#endregion

		#region PM10 - vyska 3 m

		/// <summary>
		/// Rational function of ln x and ln z. jehlicnate_v3 and listnate_v3 add it as an offset to
		/// their y &lt; 7 results.
		/// </summary>
		public static double PM10L3m_H3(double x, double z)
		{
			double lx = Math.Log(x);
			double lz = Math.Log(z);
			return (-4.65020687995303 + lx * (0.0993716396631553 + lx * (0.372356742918134 + lx * -0.0439186163765165)) + lz * -0.00311622382035727) / (1d + lx * 0.0356638566743978 + lz * (-0.505521669029035 + lz * (0.0964267010687461 + lz * -0.00789551619707934)));
		}

		public static double PM10L3m_ifthenbod_H7(double z)
		{
			return 0d;
		}

		/// <summary>
		/// Rational function of x and ln z plus kor_v3_H7. jehlicnate_v3 and listnate_v3 add it in
		/// the 7–11 band.
		/// </summary>
		public static double PM10L3m_H7_cast2(double x, double z)
		{
			double lz = Math.Log(z);
			return (0.30952111381839 + x * 0.0107988553266603 + lz * (-6.33822496071762 + lz * (2.14819070741417 + lz * -0.235143583835032))) / (1d + x * 0.0101725846178596 + lz * -0.267386898784003) + kor_v3_H7(x, z);
		}

		/// <summary>
		/// Linear in x, with slope and intercept given by polynomials in z (z^1.5, z², z²·ln z,
		/// z^2.5, z³), plus kor_v3_H7.
		/// </summary>
		public static double PM10L3m_H7_cast1(double x, double z)
		{
			return (-0.239426352317319 - 0.00816869104414371 * z * Math.Sqrt(z) + 0.00107236782194566 * Math.Pow(z, 2d) - 2.70855367430837e-06 * Math.Pow(z, 3d)) * x + (3.47115011011521 + 0.0839326040867614 * z * z * Math.Log(z) - 0.0565797250582653 * z * z * Math.Sqrt(z) + 0.00182727414164628 * Math.Pow(z, 3d)) + kor_v3_H7(x, z);
		}

		/// <summary>
		/// Returns 0 for every z.
		/// </summary>
		public static double PM10L3m_ifthenbod_H11(double z)
		{
			return 0d;
		}

		/// <summary>
		/// Rational function of x and ln z plus kor_v3_H11; the above-11 offset in the v3 PM10
		/// methods when predBodem is false.
		/// </summary>
		public static double PM10L3m_H11_cast2(double x, double z)
		{
			double lz = Math.Log(z);
			return (-0.623942924549755 + x * 0.00274836099943071 + lz * (-3.87114864803919 + lz * (1.39162434645938 + lz * -0.14136781608039))) / (1d + x * 0.00713348117897973 + lz * -0.330808317268328) + kor_v3_H11(x, z);
		}

		/// <summary>
		/// Quartic in x plus quintic in z plus kor_v3_H11; the above-11 offset when predBodem is
		/// true.
		/// </summary>
		public static double PM10L3m_H11_cast1(double x, double z)
		{
			return 10.6744353078679 + x * (-0.408341484452556 + x * (0.00250298065754268 + x * (1.40794705855932e-05 + x * -1.57072191675937e-07))) + z * (-0.553699639994078 + z * (0.0162474615201541 + z * (-0.000169963517086533 + z * (6.46266188763011e-07 + z * 5.83720889716194e-11)))) + kor_v3_H11(x, z);
		}

		/// <summary>
		/// Sum of a surface cubic in ln x and in z, and an exponential of a function of the gap x -
		/// z scaled by a ratio of two quintics in z. The gap goes into Math.Sqrt, so x &lt; z
		/// yields NaN. The callers' guard x ≥ z + y + 5 keeps the gap non-negative for y ≥ -5. The
		/// 5305·exp(-gap) term inside the exponent is about 35.7 at a gap of 5 and about 0.24 at a
		/// gap of 10.
		/// </summary>
		public static double kor_v3_H11(double x, double z)
		{
			double lx = Math.Log(x);
			double zaklad = 537.350834666341 + lx * (-337.735250352697 + lx * (70.8575381620049 + lx * -4.95466518328351)) + z * (-21.7337405039866 + z * (-0.029672975873726 + z * -4.82013097544497e-06)) + lx * z * (8.87015912433767 + z * 0.00572275498422922 + lx * -0.898460468791369);
			double vzdalenostOdOkraje = x - z;
			double exponent = Math.Exp(3.52699974217961 + -0.00154461582757374 * (Math.Pow(vzdalenostOdOkraje, 2d) * Math.Sqrt(vzdalenostOdOkraje)) + 5305.13515175659 * Math.Exp(-vzdalenostOdOkraje));
			double podil = (0.651482807663151 - 0.0334176838642158 * z + 0.000650829356533092 * Math.Pow(z, 2d) - 6.04358921553782e-06 * Math.Pow(z, 3d) + 2.68967713064694e-08 * Math.Pow(z, 4d) - 4.61250492466442e-11 * Math.Pow(z, 5d)) / (1d - 0.073127786231115 * z + 0.0010748926554746 * Math.Pow(z, 2d) + 6.56543380780735e-05 * Math.Pow(z, 3d) - 2.47713163444762e-06 * Math.Pow(z, 4d) + 2.36957357440072e-08 * Math.Pow(z, 5d));
			return zaklad + exponent * podil;
		}

		/// <summary>
		/// Rational function of x times the same z decay, 4.527·exp(-z/2.648), used by
		/// PM75_H7_v3_korekce and kor_v6_H7.
		/// </summary>
		public static double kor_v3_H7(double x, double z)
		{
			return (8.73165639633691 - 0.362892447045071 * x + 0.00465861261341068 * Math.Pow(x, 2d) - 2.45967840826285e-05 * Math.Pow(x, 3d)) / (1d - 0.00937982374103826 * x + 0.000115595121290744 * Math.Pow(x, 2d) + 1.33149209743079e-06 * Math.Pow(x, 3d) - 1.4217787216047e-10 * Math.Pow(x, 4d)) * (4.52726326246725 * Math.Exp(-z / 2.64848146740809));
		}

		/// <summary>
		/// porosita(1) is about 0, so p = 1 gives a result near 0 even when listnate_v3 rejected
		/// the input.
		/// </summary>
		public static double UL_v3(double k, double p, double x, double y, double z)
		{
			return k * porosita(p) * listnate_v3(x, y, z);
		}

		#endregion

		#region Rozdil jehlicnate a listnate

		/// <summary>
		/// Difference term for the PM10 v6 H11 curve. Two rational functions of x, for z = 20 and z
		/// = 80, are blended linearly in z; each denominator must stay non-zero.
		/// </summary>
		public static double JLdiff_H11_v6(double x, double z)
		{
			double dolni = (0.852786111146807 + 1.04157462274051 * x + 0.0209969532093828 * Math.Pow(x, 2d) + 0.000214939741350271 * Math.Pow(x, 3d)) / (1d - 0.0592778042587963 * x + 0.00164096107534626 * Math.Pow(x, 2d) + 8.73241692654414e-06 * Math.Pow(x, 3d));
			double horni = (-0.495572217889221 + 1.95401965801639 * x - 0.0302505595684277 * Math.Pow(x, 2d) + 7.27896224605835e-06 * Math.Pow(x, 3d) + 1.37768211573851e-06 * Math.Pow(x, 4d)) / (1d - 0.050998212564362 * x + 0.00166471046574275 * Math.Pow(x, 2d) - 2.52294655594209e-05 * Math.Pow(x, 3d) + 1.47787223065752e-07 * Math.Pow(x, 4d) - 1.28359809833232e-10 * Math.Pow(x, 5d));
			return InterpolaceSirky(dolni, horni, z);
		}

		/// <summary>
		/// Same scheme for the PM10 v6 H7 curve.
		/// </summary>
		public static double JLdiff_H7_v6(double x, double z)
		{
			double dolni = (-0.421104297410989 + 0.752187862532288 * x + 0.0247404373664112 * Math.Pow(x, 2d) - 2.75719336180753e-05 * Math.Pow(x, 3d) - 1.54726902031811e-06 * Math.Pow(x, 4d)) / (1d - 0.0733714984535151 * x + 0.00296489938663518 * Math.Pow(x, 2d) - 7.6711522698936e-06 * Math.Pow(x, 3d) - 8.40076163730947e-08 * Math.Pow(x, 4d));
			double horni = (-0.341986469282053 + 0.902748852561416 * x + 0.0189300961245225 * Math.Pow(x, 2d) - 0.000799121206287608 * Math.Pow(x, 3d) + 7.53650703530609e-06 * Math.Pow(x, 4d) - 1.54064789308995e-08 * Math.Pow(x, 5d)) / (1d - 0.0705795132266279 * x + 0.00346925330649486 * Math.Pow(x, 2d) - 6.34050403011532e-05 * Math.Pow(x, 3d) + 4.61677952744532e-07 * Math.Pow(x, 4d) - 8.77217923704777e-10 * Math.Pow(x, 5d));
			return InterpolaceSirky(dolni, horni, z);
		}

		/// <summary>
		/// The z = 20 fit uses ln x and 1/ln x, so x must be positive and not 1; the z = 80 fit is
		/// rational in x.
		/// </summary>
		public static double JLdiff_H11_v3(double x, double z)
		{
			double lx = Math.Log(x);
			double dolni = 1271.3163311088001 - 239.586433426732 * lx - 2533.28526673751 / lx + 13.8446181163816 * Math.Pow(lx, 2d) + 1691.3384290745 / Math.Pow(lx, 2d) + 0.31970591019466 * Math.Pow(lx, 3d);
			double horni = (0.0308565953813262 + 0.366410416268123 * x - 0.00452863417199991 * Math.Pow(x, 2d) + 1.67381299617708e-05 * Math.Pow(x, 3d)) / (1d - 0.014683118467176 * x + 4.01222779313626e-05 * Math.Pow(x, 2d) + 2.81437500451665e-07 * Math.Pow(x, 3d) - 4.97534212203198e-10 * Math.Pow(x, 4d));
			return InterpolaceSirky(dolni, horni, z);
		}

		/// <summary>
		/// Same scheme for the PM10 v3 H7 curve, both fits rational in x.
		/// </summary>
		public static double JLdiff_H7_v3(double x, double z)
		{
			double dolni = (0.794670409216982 + 0.0488567565600051 * x + 0.0243134762320778 * Math.Pow(x, 2d) + 0.000312343386369813 * Math.Pow(x, 3d)) / (1d - 0.0779217149755448 * x + 0.00213536576465604 * Math.Pow(x, 2d) + 1.8493451417577e-05 * Math.Pow(x, 3d) - 2.45650782072296e-09 * Math.Pow(x, 4d));
			double horni = (-0.461283196581115 + 0.892423231428177 * x - 0.00928317202460739 * Math.Pow(x, 2d) - 5.28629727191558e-05 * Math.Pow(x, 3d) + 4.69369571932825e-07 * Math.Pow(x, 4d) + 3.05239805331543e-09 * Math.Pow(x, 5d)) / (1d - 0.0466485936792722 * x + 0.00145052796175882 * Math.Pow(x, 2d) - 1.94800146877817e-05 * Math.Pow(x, 3d) + 8.76396515498378e-08 * Math.Pow(x, 4d) + 6.3145211178858e-11 * Math.Pow(x, 5d));
			return InterpolaceSirky(dolni, horni, z);
		}

		/// <summary>
		/// The z = 20 fit is the square of a rational function, so it is never negative where
		/// defined.
		/// </summary>
		public static double JLdiff_H3_v3(double x, double z)
		{
			double dolni = Math.Pow((1.95968014584784 - 0.195699873014362 * x + 0.00824398882896695 * Math.Pow(x, 2d)) / (1d - 0.0953697167049082 * x + 0.00324284490552936 * Math.Pow(x, 2d) - 1.41447697106805e-07 * Math.Pow(x, 3d)), 2d);
			double horni = (-0.165462182078184 + 0.22707149127409 * x + 0.0145334442390637 * Math.Pow(x, 2d) - 0.000483518275437257 * Math.Pow(x, 3d) + 3.94415721938818e-06 * Math.Pow(x, 4d) - 4.19442899550665e-09 * Math.Pow(x, 5d)) / (1d - 0.0604342797879825 * x + 0.00321751706695025 * Math.Pow(x, 2d) - 6.26390301855328e-05 * Math.Pow(x, 3d) + 4.2764369110399e-07 * Math.Pow(x, 4d) - 4.72509993237601e-10 * Math.Pow(x, 5d));
			return InterpolaceSirky(dolni, horni, z);
		}

		/// <summary>
		/// Blends two simple curves, x³/24 at z = 20 and 130x - 1058 at z = 80. At x = 10 and z =
		/// 50 these are 41.67 and 242, and the midpoint is 141.83.
		/// </summary>
		public static double JLdiff_test(double x, double z)
		{
			double horni = 130d * x - 1058d;
			double dolni = Math.Pow(x, 3d) / 24d;
			return InterpolaceSirky(dolni, horni, z);
		}

		#endregion

		#region PM7,5 - vyska 3 m

		/// <summary>
		/// Quintic in z giving the x threshold between the H11 v3 pieces: 7.337 at z = 0 and about
		/// 23.27 at z = 20.
		/// </summary>
		public static double PM75_H11_v3_ifthenbod(double z)
		{
			return 7.33659427885023 + 0.795121787080783 * z - 0.00155547835643142 * Math.Pow(z, 2d) + 9.76344235716595e-05 * Math.Pow(z, 3d) - 8.42631057902487e-07 * Math.Pow(z, 4d) + 2.08752988477753e-09 * Math.Pow(z, 5d);
		}

		/// <summary>
		/// Rational function of ln x only, used below the threshold for any z. x must be positive.
		/// </summary>
		public static double PM75_H11_v3_cast1(double x)
		{
			double lx = Math.Log(x);
			return (-117.630499932072 + 70.3242648070144 * lx + 20.3346505758719 * Math.Pow(lx, 2d) - 16.5231256783346 * Math.Pow(lx, 3d) + 2.26983273095627 * Math.Pow(lx, 4d)) / (1d - 1.08154899145317 * lx + 0.752350924704673 * Math.Pow(lx, 2d) - 0.240941634482473 * Math.Pow(lx, 3d) + 0.026701878494882 * Math.Pow(lx, 4d));
		}

		/// <summary>
		/// ln x / ln z surface used at or beyond the threshold.
		/// </summary>
		public static double PM75_H11_v3_cast2(double x, double z)
		{
			double lx = Math.Log(x);
			double lz = Math.Log(z);
			return -27.3816820152312 + lx * (8.03746744586901 + lx * (5.38850849088702 + lx * -1.40581170107697)) + lz * (59.8349292313385 + lz * (8.6521678565468 + lz * 1.38220746539815)) + lx * lz * (-24.448207429744 + lz * -4.93721819125231 + lx * 5.32249537522975);
		}

		/// <summary>
		/// v3 listnate result. In the y &lt; 7 and 7–11 blends, PM75_H7_v3 is always paired with
		/// PM75_H7_v3_korekce. Capped at 99.99.
		/// </summary>
		public static double listnate_PM75_v3(double x, double y, double z)
		{
			double vysledek;
			if (x < z + y + 5d)
				vysledek = -1d;
			else if (y < 7d)
				vysledek = (0.25 * y - 0.75) * (PM75_H7_v3(x, z) + PM75_H7_v3_korekce(x, z)) + (1.75 - 0.25 * y) * PM75_H3_v3(x, z);
			else
			{
				// Threshold choice done once for both branches below.
				double h11 = PM75_H11_v3_zvolena(x, z);
				if (y <= 11d)
					vysledek = (0.25 * y - 1.75) * h11 + (2.75 - 0.25 * y) * (PM75_H7_v3(x, z) + PM75_H7_v3_korekce(x, z));
				else
					vysledek = h11 + KubickaOdmocnina((h11 - PM75_H7_v3(x, z)) / 4d * (y - 11d));
			}
			if (vysledek > 99.99)
				vysledek = 99.99;
			return vysledek;
		}

		/// <summary>
		/// v3 jehlicnate result: each curve is taken with its JLdiff_PM75_*_v3 term, and H7 also
		/// with its correction, before blending.
		/// </summary>
		public static double jehlicnate_PM75_v3(double x, double y, double z)
		{
			double vysledek;
			if (x < z + y + 5d)
				vysledek = -1d;
			else if (y < 7d)
				vysledek = (0.25 * y - 0.75) * (PM75_H7_v3(x, z) + (PM75_H7_v3_korekce(x, z) + JLdiff_PM75_H7_v3(x, z))) + (1.75 - 0.25 * y) * (PM75_H3_v3(x, z) + JLdiff_PM75_H3_v3(x, z));
			else
			{
				double h11 = PM75_H11_v3_zvolena(x, z);
				if (y <= 11d)
					vysledek = (0.25 * y - 1.75) * (h11 + JLdiff_PM75_H11_v3(x, z)) + (2.75 - 0.25 * y) * (PM75_H7_v3(x, z) + PM75_H7_v3_korekce(x, z) + JLdiff_PM75_H7_v3(x, z));
				else
				{
					// Gap per unit of y between the H11 and H7 totals times y - 11, then damped by
					// the cube root on the next line.
					double rozdil = (h11 + JLdiff_PM75_H11_v3(x, z) - PM75_H7_v3(x, z) - JLdiff_PM75_H7_v3(x, z)) / 4d * (y - 11d);
					vysledek = h11 + JLdiff_PM75_H11_v3(x, z) + KubickaOdmocnina(rozdil);
				}
			}
			if (vysledek > 99.99)
				vysledek = 99.99;
			return vysledek;
		}

		#endregion

		#region PM10 - vyska 6 m

		/// <summary>
		/// Rejects x &lt; z + y + 5 with -1. Below 11, each curve's first or second part is picked
		/// by comparing x with H_ifthenbod(z). The curves are blended in the same 3–7 and 7–11
		/// bands as elsewhere, plus a PM10L6m H7 offset and kor_v6_H7. No 99.99 cap is applied.
		/// </summary>
		public static double Jehlicnate_v6(double x, double y, double z)
		{
			if (x < z + y + 5d)
				return -1d;
			if (y < 11d)
			{
				// True when x lies below the H_ifthenbod threshold, e.g. x < 64.07 for z = 20.
				bool blizko = H_ifthenbod(z) > x;
				// Offset chosen by a separate threshold, PM10L6m_H7_ifthenbod(z), independent of
				// the one above.
				double oprava = x < PM10L6m_H7_ifthenbod(z) ? PM10L6m_H7_cast1(x, z) : PM10L6m_H7_cast2(x, z);
				if (y < 7d)
				{
					double h7 = blizko ? SnizeniPM10_H7cast1(x, z) : SnizeniPM10_H7cast2(x, z);
					return (0.25 * y - 0.75) * (h7 + JLdiff_H7_v6(x, z)) + (1.75 - 0.25 * y) * SnizeniPM10_H3(x, z) + oprava + kor_v6_H7(x, z);
				}
				double h11 = blizko ? SnizeniPM10_H11cast1(x, z) : SnizeniPM10_H11cast2(x, z);
				return (0.25 * y - 1.75) * (h11 + JLdiff_H11_v6(x, z)) + (2.75 - 0.25 * y) * (SnizeniPM10_H7cast1(x, z) + JLdiff_H7_v6(x, z)) + oprava + kor_v6_H7(x, z);
			}
			// From 11 upward, the height term is linear: SnizeniPM10_Hnad11_koef(x, z) per unit of
			// y above 11, plus the PM10L6m_H11_oprava offset.
			double nad11 = H_ifthenbod(z) < x ? SnizeniPM10_H11cast1(x, z) : SnizeniPM10_H11cast2(x, z);
			double vysledek = nad11 + JLdiff_H11_v6(x, z) + SnizeniPM10_Hnad11_koef(x, z) * (y - 11d) + PM10L6m_H11_oprava(x, z);
			// A negative total falls back to the same sum without the height term, so the y - 11
			// contribution is dropped rather than clamped.
			if (vysledek < 0d)
				vysledek = nad11 + JLdiff_H11_v6(x, z) + PM10L6m_H11_oprava(x, z);
			return vysledek;
		}

		/// <summary>
		/// k times porosity times Jehlicnate_v6; the -1 rejection value is scaled like any other
		/// result.
		/// </summary>
		public static double UJ_v6(double k, double p, double x, double y, double z)
		{
			return k * porosita(p) * Jehlicnate_v6(x, y, z);
		}

		/// <summary>
		/// Same structure as Jehlicnate_v6 without the JLdiff terms.
		/// </summary>
		public static double Listnate_v6(double x, double y, double z)
		{
			if (x < z + y + 5d)
				return -1d;
			if (y < 11d)
			{
				bool blizko = H_ifthenbod(z) > x;
				double oprava = x < PM10L6m_H7_ifthenbod(z) ? PM10L6m_H7_cast1(x, z) : PM10L6m_H7_cast2(x, z);
				if (y < 7d)
				{
					double h7 = blizko ? SnizeniPM10_H7cast1(x, z) : SnizeniPM10_H7cast2(x, z);
					return (0.25 * y - 0.75) * h7 + (1.75 - 0.25 * y) * SnizeniPM10_H3(x, z) + oprava + kor_v6_H7(x, z);
				}
				double h11 = blizko ? SnizeniPM10_H11cast1(x, z) : SnizeniPM10_H11cast2(x, z);
				return (0.25 * y - 1.75) * h11 + (2.75 - 0.25 * y) * SnizeniPM10_H7cast1(x, z) + oprava + kor_v6_H7(x, z);
			}
			// As in Jehlicnate_v6: linear height term above 11, dropped if the total turns
			// negative.
			double nad11 = H_ifthenbod(z) < x ? SnizeniPM10_H11cast1(x, z) : SnizeniPM10_H11cast2(x, z);
			double vysledek = nad11 + SnizeniPM10_Hnad11_koef(x, z) * (y - 11d) + PM10L6m_H11_oprava(x, z);
			if (vysledek < 0d)
				vysledek = nad11 + PM10L6m_H11_oprava(x, z);
			return vysledek;
		}

		/// <summary>
		/// Threshold on x between the two PM10L6m H7 offsets, built from z, √z·ln z, ln² z and z/ln
		/// z. z must be positive and not 1 because of the z/ln z term.
		/// </summary>
		public static double PM10L6m_H7_ifthenbod(double z)
		{
			double lz = Math.Log(z);
			return 3467.52621715422 + 185.07714555275 * z + 473.36144580022 * (Math.Sqrt(z) * lz) - 18.0864712722481 * (lz * lz) - 1992.69061832691 * (z / lz);
		}

		/// <summary>
		/// Offset below the threshold: a sum of large terms in x (x, exp(x/574.6), √x·ln x, x/ln x)
		/// and in z (exp(z/1196.9), ln² z, z/ln z, √z). Both x and z must be positive and not 1.
		/// </summary>
		public static double PM10L6m_H7_cast1(double x, double z)
		{
			double lx = Math.Log(x);
			double lz = Math.Log(z);
			return -605275.826762213 - 8872.59635739266 * x + 61530.098102211 * Math.Exp(x / 574.6242679975) - 21376.9757804922 * (Math.Sqrt(x) * lx) + 92969.4243189518 * (x / lx) + 367195.163755232 * Math.Exp(z / 1196.92861936234) - 4063.31874299056 * (lz * lz) - 5184.9563519815 * (z / lz) + 18451.2450048302 * Math.Sqrt(z);
		}

		/// <summary>
		/// Offset at or beyond the threshold: a rational function of x and ln z.
		/// </summary>
		public static double PM10L6m_H7_cast2(double x, double z)
		{
			double lz = Math.Log(z);
			return (-9.11781810195426 + x * (0.111446045491071 + x * -0.00019949937633621) + lz * (-16.7760881633569 + lz * (5.77642349820278 + lz * -0.641657847547513))) / (1d + x * (0.00619237712925431 + x * 1.31045740434214e-08) + lz * (-0.27280580362776 + lz * (0.0151477481207161 + lz * 3.92328549813131e-06)));
		}

		/// <summary>
		/// Reciprocal of a sum of terms in x, x·ln x, x², x²·ln x, x/ln x and ln z. Both v6 PM10
		/// methods add it above 11, and keep it in their negative-value fallback.
		/// </summary>
		public static double PM10L6m_H11_oprava(double x, double z)
		{
			double lx = Math.Log(x);
			return 1d / (6.35084433848936 + 1.76774772678945 * x - 0.200098859937716 * (x * lx) + 0.00171749468928193 * Math.Pow(x, 2d) - 0.000216498774081819 * (Math.Pow(x, 2d) * lx) - 4.52566540855095 * (x / lx) + 0.0137389798084756 * Math.Log(z));
		}

		/// <summary>
		/// Ratio of two quintics in x times the shared z decay 4.527·exp(-z/2.648); added in the
		/// below-11 bands of the v6 methods.
		/// </summary>
		public static double kor_v6_H7(double x, double z)
		{
			double podil = (-1.45883712970984 + 0.176980989227789 * x - 0.00680628430813606 * Math.Pow(x, 2d) + 0.000107683021445298 * Math.Pow(x, 3d) - 8.18550727590136e-07 * Math.Pow(x, 4d) + 2.1723116443158e-09 * Math.Pow(x, 5d)) / (1d - 0.0664660419287503 * x + 0.00163572221467951 * Math.Pow(x, 2d) - 1.46282847352821e-05 * Math.Pow(x, 3d) + 8.42575948434414e-08 * Math.Pow(x, 4d) - 2.26692593240788e-10 * Math.Pow(x, 5d));
			double utlum = 4.52726326246725 * Math.Exp(-z / 2.64848146740809);
			return podil * utlum;
		}

		/// <summary>
		/// k times porosity times Listnate_v6.
		/// </summary>
		public static double UL_v6(double k, double p, double x_d, double y_H, double z_W)
		{
			return k * porosita(p) * Listnate_v6(x_d, y_H, z_W);
		}

		#endregion

		#region PM10 - vyska 3 m, jehlicnate a listnate

		/// <summary>
		/// Adds the JLdiff_*_v3 term to each curve, plus a band offset from the PM10L3m functions:
		/// PM10L3m_H3 below 7, PM10L3m_H7_cast2 from 7 to 11, and above 11 a cast1 or cast2 offset
		/// chosen through PM10L3m_ifthenbod_H11.
		/// </summary>
		public static double jehlicnate_v3(double x, double y, double z)
		{
			if (x < z + y + 5d)
				return -1d;
			if (y < 7d)
			{
				double h7 = H_ifthenbod(z) > x ? SnizeniPM10_H7cast1(x, z) : SnizeniPM10_H7cast2(x, z);
				return (0.25 * y - 0.75) * (h7 + JLdiff_H7_v3(x, z)) + (1.75 - 0.25 * y) * (SnizeniPM10_H3(x, z) + JLdiff_H3_v3(x, z)) + PM10L3m_H3(x, z);
			}
			if (y < 11d)
			{
				double h11 = H_ifthenbod(z) > x ? SnizeniPM10_H11cast1(x, z) : SnizeniPM10_H11cast2(x, z);
				return (0.25 * y - 1.75) * (h11 + JLdiff_H11_v3(x, z)) + (2.75 - 0.25 * y) * (SnizeniPM10_H7cast1(x, z) + JLdiff_H7_v3(x, z)) + PM10L3m_H7_cast2(x, z);
			}
			// PM10L3m_ifthenbod_H11 returns 0, so predBodem is true only for negative x.
			bool predBodem = x < PM10L3m_ifthenbod_H11(z);
			double oprava = predBodem ? PM10L3m_H11_cast1(x, z) : PM10L3m_H11_cast2(x, z);
			// Beyond the H_ifthenbod threshold the result is returned directly, with no
			// negative-value fallback.
			if (H_ifthenbod(z) < x)
				return SnizeniPM10_H11cast1(x, z) + JLdiff_H11_v3(x, z) + SnizeniPM10_Hnad11_koef(x, z) * (y - 11d) + oprava;
			double vysledek = SnizeniPM10_H11cast2(x, z) + JLdiff_H11_v3(x, z) + SnizeniPM10_Hnad11_koef(x, z) * (y - 11d) + oprava;
			// A negative total drops the height term. Otherwise, when predBodem holds, the first
			// curve part and PM10L3m_H11_cast1 replace the second part and its offset.
			if (vysledek < 0d)
				vysledek = SnizeniPM10_H11cast2(x, z) + JLdiff_H11_v3(x, z) + oprava;
			else if (predBodem)
				vysledek = SnizeniPM10_H11cast1(x, z) + JLdiff_H11_v3(x, z) + SnizeniPM10_Hnad11_koef(x, z) * (y - 11d) + PM10L3m_H11_cast1(x, z);
			return vysledek;
		}

		/// <summary>
		/// k times porosity times jehlicnate_v3.
		/// </summary>
		public static double UJ_v3(double k, double p, double x, double y, double z)
		{
			return k * porosita(p) * jehlicnate_v3(x, y, z);
		}

		/// <summary>
		/// Same banding as jehlicnate_v3 without the JLdiff terms.
		/// </summary>
		public static double listnate_v3(double x, double y, double z)
		{
			if (x < z + y + 5d)
				return -1d;
			if (y < 7d)
			{
				double h7 = H_ifthenbod(z) > x ? SnizeniPM10_H7cast1(x, z) : SnizeniPM10_H7cast2(x, z);
				return (0.25 * y - 0.75) * h7 + (1.75 - 0.25 * y) * SnizeniPM10_H3(x, z) + PM10L3m_H3(x, z);
			}
			if (y < 11d)
			{
				double h11 = H_ifthenbod(z) > x ? SnizeniPM10_H11cast1(x, z) : SnizeniPM10_H11cast2(x, z);
				return (0.25 * y - 1.75) * h11 + (2.75 - 0.25 * y) * SnizeniPM10_H7cast1(x, z) + PM10L3m_H7_cast2(x, z);
			}
			bool predBodem = x < PM10L3m_ifthenbod_H11(z);
			double oprava = predBodem ? PM10L3m_H11_cast1(x, z) : PM10L3m_H11_cast2(x, z);
			if (H_ifthenbod(z) < x)
				return SnizeniPM10_H11cast1(x, z) + SnizeniPM10_Hnad11_koef(x, z) * (y - 11d) + oprava;
			double vysledek = SnizeniPM10_H11cast2(x, z) + SnizeniPM10_Hnad11_koef(x, z) * (y - 11d) + oprava;
			if (vysledek < 0d)
				vysledek = SnizeniPM10_H11cast2(x, z) + oprava;
			else if (predBodem)
				vysledek = SnizeniPM10_H11cast1(x, z) + SnizeniPM10_Hnad11_koef(x, z) * (y - 11d) + PM10L3m_H11_cast1(x, z);
			return vysledek;
		}

		#endregion

		#region Azimut a vzdalenost

		/// <summary>
		/// Multiplies by 180/π; π radians gives 180.
		/// </summary>
		public static double RadianNaStupne(double radian)
		{
			return radian * (180d / Math.PI);
		}

		/// <summary>
		/// Converts both points from degrees, minutes and seconds to radians. It computes a bearing
		/// from the latitudes and the longitude difference, reduces it into [0, 360) and rounds it
		/// to whole degrees. Next it takes the central angle c from the spherical law of cosines.
		/// vzdalenost becomes 6378·√(2 - 2·cos c), the chord for a sphere of that radius, rounded
		/// to three decimals. The incoming values of both ref parameters are ignored and
		/// overwritten.
		/// </summary>
		public static void VypocistAzimut(JedenBod bodA, JedenBod bodB, ref double azimut, ref double vzdalenost)
		{
			// Minutes divide by 10800 = 180·60 and seconds by 648000 = 180·3600, so 50°30'0"
			// becomes 50.5° ≈ 0.8814 rad.
			double delkaA = Math.PI * bodA.StupenE / 180d + Math.PI * bodA.MinutaE / 10800d + Math.PI * bodA.VterinaE / 648000d;
			double sirkaA = Math.PI * bodA.StupenN / 180d + Math.PI * bodA.MinutaN / 10800d + Math.PI * bodA.VterinaN / 648000d;
			double delkaB = Math.PI * bodB.StupenE / 180d + Math.PI * bodB.MinutaE / 10800d + Math.PI * bodB.VterinaE / 648000d;
			double sirkaB = Math.PI * bodB.StupenN / 180d + Math.PI * bodB.MinutaN / 10800d + Math.PI * bodB.VterinaN / 648000d;
			// Longitude difference taken as A minus B; the GPS overload below takes B minus A.
			double rozdilDelek = delkaA - delkaB;
			double prvniClen = Math.Cos(sirkaA) * Math.Tan(sirkaB);
			double druhyClen = Math.Sin(sirkaA) * Math.Cos(rozdilDelek);
			double uhel = 0d;
			// When the two terms are equal, neither branch runs and the angle stays 0.
			if (prvniClen > druhyClen)
				uhel = 180d - (Math.Atan(Math.Sin(rozdilDelek) / (prvniClen - druhyClen)) + Math.PI) * 180d / Math.PI;
			if (prvniClen < druhyClen)
				uhel = 180d - Math.Atan(Math.Sin(rozdilDelek) / (prvniClen - druhyClen)) * 180d / Math.PI;
			// Reduces the angle into [0, 360); for example, -30 becomes 330.
			while (uhel >= 360d)
				uhel -= 360d;
			while (uhel < 0d)
				uhel += 360d;
			azimut = Math.Round(uhel);
			double stredovyUhel = Math.Acos(Math.Cos(rozdilDelek) * Math.Cos(sirkaA) * Math.Cos(sirkaB) + Math.Sin(sirkaA) * Math.Sin(sirkaB));
			// 1 + (1 - 2cos c) equals 2 - 2cos c. For c = 0 the distance is 0, and for c = π/3 it
			// is exactly 6378.
			vzdalenost = 6378d * Math.Sqrt(1d + (1d - 2d * Math.Cos(stredovyUhel)));
			vzdalenost = Math.Round(vzdalenost * 1000d) / 1000d;
		}

		/// <summary>
		/// Initial bearing from A to B on a sphere, from decimal-degree GPS_N and GPS_E. It takes
		/// atan2 of sinΔλ·cos φB and cos φA·sin φB - sin φA·cos φB·cos Δλ, converts to degrees and
		/// shifts negatives into [0, 360). A point due east on the equator gives 90. The result is
		/// not rounded. A null point returns 0, the same value as due north.
		/// </summary>
		public static double VypocistAzimut(JedenBod bodA, JedenBod bodB)
		{
			if (bodA == null || bodB == null)
				return 0d;
			double sirkaA = bodA.GPS_N * Math.PI / 180d;
			double sirkaB = bodB.GPS_N * Math.PI / 180d;
			double rozdilDelek = bodB.GPS_E * Math.PI / 180d - bodA.GPS_E * Math.PI / 180d;
			double slozkaX = Math.Cos(sirkaA) * Math.Sin(sirkaB) - Math.Sin(sirkaA) * Math.Cos(sirkaB) * Math.Cos(rozdilDelek);
			double slozkaY = Math.Sin(rozdilDelek) * Math.Cos(sirkaB);
			double stupne = RadianNaStupne(Math.Atan2(slozkaY, slozkaX));
			if (stupne < 0d)
				stupne += 360d;
			return stupne;
		}

		#endregion

		#region Snizeni PM10

		/// <summary>
		/// Cubic in z giving the x threshold between the first (Vrchol-based) and second (ln-based)
		/// parts of the SnizeniPM10 H7 and H11 curves: 40.66 at z = 0 and about 64.07 at z = 20.
		/// </summary>
		public static double H_ifthenbod(double z)
		{
			return 40.6602512414157 + 1.34072920791303 * z - 0.00924150593473535 * Math.Pow(z, 2d) + 3.67707576265142e-05 * Math.Pow(z, 3d);
		}

		/// <summary>
		/// Constant plus Vrchol peaks in x (centre 8.63) and z (centre 138.1) and their product;
		/// each peak lies in (0, 1]. With both at their centres, 17.64 + 68.74 + 5.70 - 4104.38
		/// gives about -4012.3.
		/// </summary>
		public static double SnizeniPM10_H7cast1(double x, double z)
		{
			double vrcholX = Vrchol(x, 8.63157069887546, 13.3668921755346);
			double vrcholZ = Vrchol(z, 138.13338944752, 25.7113267279885);
			return 17.6353351595907 + 68.7407674716568 * vrcholX + 5.69766052106519 * vrcholZ - 4104.38121996487 * vrcholX * vrcholZ;
		}

		/// <summary>
		/// Surface cubic in ln x and in ln z with cross terms; x and z must be positive.
		/// </summary>
		public static double SnizeniPM10_H3(double x, double z)
		{
			double lx = Math.Log(x);
			double lz = Math.Log(z);
			return -44.8457289571096 + lx * (32.9353496269573 + lx * (-8.62010421614687 + lx * 0.737001710062348)) + lz * (-20.314162723709 + lz * (-5.16515115871787 + lz * 0.351252304045662)) + lx * lz * (14.6063881533062 + lz * 0.537883883501109 + lx * -1.79362460332396);
		}

		/// <summary>
		/// Second part of the H7 curve, a surface cubic in ln x and ln z; the first part is a
		/// Vrchol-based formula.
		/// </summary>
		public static double SnizeniPM10_H7cast2(double x, double z)
		{
			double lx = Math.Log(x);
			double lz = Math.Log(z);
			return -247.721548003948 + lx * (181.117912501909 + lx * (-41.8324293126117 + lx * 3.10760378680867)) + lz * (-89.6177044028403 + lz * (-9.21808880399155 + lz * 0.464873716043899)) + lx * lz * (43.9361252582829 + lz * 0.960797615716364 + lx * -4.60334585735803);
		}

		/// <summary>
		/// Same form as SnizeniPM10_H7cast1 with H11 coefficients. At both centres, 25.41 + 211.58
		/// + 1.69 - 6402.73 gives about -6164.1.
		/// </summary>
		public static double SnizeniPM10_H11cast1(double x, double z)
		{
			double vrcholX = Vrchol(x, 7.32643489514902, 14.5436370532245);
			double vrcholZ = Vrchol(z, 140.105819272113, 29.1854284160032);
			return 25.4090969392375 + 211.579193244186 * vrcholX + 1.6857938841149 * vrcholZ - 6402.72774620873 * vrcholX * vrcholZ;
		}

		/// <summary>
		/// Second part of the H11 curve, a surface cubic in ln x and ln z.
		/// </summary>
		public static double SnizeniPM10_H11cast2(double x, double z)
		{
			double lx = Math.Log(x);
			double lz = Math.Log(z);
			return -343.328708145358 + lx * (259.280359704892 + lx * (-58.4064865223893 + lx * 4.22681556508239)) + lz * (-165.956191714588 + lz * (-10.0193804269879 + lz * 0.265152385218422)) + lx * lz * (70.212238922066 + lz * 1.49303476260108 + lx * -7.11512801431879);
		}

		/// <summary>
		/// Slope per unit of y above 11, a surface cubic in 1/x and in ln z with cross terms. x
		/// must be non-zero and z positive.
		/// </summary>
		public static double SnizeniPM10_Hnad11_koef(double x, double z)
		{
			double ix = 1d / x;
			double lz = Math.Log(z);
			return 5.88666188823775 + ix * (-415.914166590817 + ix * (13104.6280566738 + ix * -50254.0674729276)) + lz * (-3.23925309106938 + lz * (0.638602299074285 + lz * -0.0416608946034767)) + ix * lz * (262.347001643682 + lz * -31.6388349723643 + ix * -6824.5687618811);
		}

		/// <summary>
		/// Quartic in p: 1.0709 at p = 0. Its coefficients sum to 0, so p = 1 gives about 0. It is
		/// the porosity factor of UL, UJ, UL_v3, UJ_v3, UL_v6 and UJ_v6.
		/// </summary>
		public static double porosita(double p)
		{
			return 1.0709 + 0.0121 * p - 3.9267 * Math.Pow(p, 2d) + 5.05 * Math.Pow(p, 3d) - 2.2063 * Math.Pow(p, 4d);
		}

		/// <summary>
		/// Rejects x_d &lt; z_W + 10 with -1; this guard does not involve height. Below 7, the H7
		/// part is chosen by the H_ifthenbod threshold and blended with H3. From 7 to 11, H7 and
		/// H11 take the same part: the first below the threshold, the second beyond it. No cap is
		/// applied.
		/// </summary>
		public static double listnate(double x_d, double y_H, double z_W)
		{
			if (x_d < z_W + 10d)
				return -1d;
			bool blizko = H_ifthenbod(z_W) > x_d;
			if (y_H < 7d)
			{
				double h7 = blizko ? SnizeniPM10_H7cast1(x_d, z_W) : SnizeniPM10_H7cast2(x_d, z_W);
				return (0.25 * y_H - 0.75) * h7 + (1.75 - 0.25 * y_H) * SnizeniPM10_H3(x_d, z_W);
			}
			if (y_H < 11d)
			{
				if (blizko)
					return (0.25 * y_H - 1.75) * SnizeniPM10_H11cast1(x_d, z_W) + (2.75 - 0.25 * y_H) * SnizeniPM10_H7cast1(x_d, z_W);
				return (0.25 * y_H - 1.75) * SnizeniPM10_H11cast2(x_d, z_W) + (2.75 - 0.25 * y_H) * SnizeniPM10_H7cast2(x_d, z_W);
			}
			// Beyond the threshold, the first H11 part plus the linear height term is returned
			// directly, even if negative.
			if (H_ifthenbod(z_W) < x_d)
				return SnizeniPM10_H11cast1(x_d, z_W) + SnizeniPM10_Hnad11_koef(x_d, z_W) * (y_H - 11d);
			double vysledek = SnizeniPM10_H11cast2(x_d, z_W) + SnizeniPM10_Hnad11_koef(x_d, z_W) * (y_H - 11d);
			// A negative total drops the height term and keeps the H11 part alone.
			if (vysledek < 0d)
				vysledek = SnizeniPM10_H11cast2(x_d, z_W);
			return vysledek;
		}

		/// <summary>
		/// k times porosita(p) times listnate; the -1 rejection value is scaled too.
		/// </summary>
		public static double UL(double k, double p, double x_d, double y_H, double z_W)
		{
			return k * porosita(p) * listnate(x_d, y_H, z_W);
		}

		#endregion

		#region Jehlicnate

		/// <summary>
		/// x threshold between the two jl_W20 parts, a ratio of linear functions of ln z and ln y;
		/// y and z must be positive.
		/// </summary>
		public static double jl_ifthenbod(double y, double z)
		{
			double lz = Math.Log(z);
			double ly = Math.Log(y);
			return (-10.1901479922751 + 1.85208107243903 * lz + 25.4306926741682 * ly) / (1d - 0.202627458728721 * lz + 0.175534042681116 * ly);
		}

		/// <summary>
		/// Constant plus a log-normal bump in x (peak at x = 18.32), a Gaussian bump in y (peak at
		/// y = 9.31) and their product. At both peaks, -1.532 + 5.205 + 1.606 - 0.424 gives about
		/// 4.855.
		/// </summary>
		public static double jl_W20_cast1(double x, double y)
		{
			double clenX = Math.Log(x / 18.3222413293435) / 1.42520300720763;
			double clenY = (y - 9.31133519761584) / 1.83603959963728;
			double gaussX = Math.Exp(-0.5 * clenX * clenX);
			double gaussY = Math.Exp(-0.5 * clenY * clenY);
			return -1.53239396189378 + 5.20464774065829 * gaussX + 1.6058851282208 * gaussY - 0.423574349649399 * gaussX * gaussY;
		}

		/// <summary>
		/// Surface cubic in 1/x and in ln y with cross terms; x non-zero, y positive.
		/// </summary>
		public static double jl_W20_cast2(double x, double y)
		{
			double ix = 1d / x;
			double ly = Math.Log(y);
			return 1.45498005453778 + ix * (-7.90873698298786 + ix * (696.419279884783 + ix * -54422.2865470309)) + ly * (2.1607868911371 + ly * (-1.04760157295397 + ly * 0.125529109661085)) + ix * ly * (-177.26286824371 + ly * 40.7308571126055 + ix * 6502.77156707907);
		}

		/// <summary>
		/// Linear blend in z between 1 and a rational function of x and y. podil = (z - 20)/60 is 0
		/// at z = 20, giving exactly 1, and 1 at z = 80, giving the rational value alone; z = 50
		/// gives their midpoint.
		/// </summary>
		public static double jl_koef(double x, double y, double z)
		{
			double podil = (z - 20d) / 60d;
			return podil * (1.82031054389586 + x * (-0.0233077776399265 + x * (0.000140986536285466 + x * -2.39075917940547e-07)) + y * (0.0144146753028784 + y * -0.00164090413220255)) / (1d + x * (-0.00889156190000584 + x * (7.09086597833061e-05 + x * -1.23742034974438e-07)) + y * -0.0251579127802562) + (1d - podil);
		}

		/// <summary>
		/// A sigmoid in z splits two terms. Its negative scale makes sigmoida ≈ 1.0057 for small z,
		/// 0.5028 at z = 48.62 and near 0 for large z. The first term is weighted by sigmoida and
		/// the second by 1 - sigmoida. Each carries a factor exp(... - C·exp(-y)) that vanishes at
		/// small y. In the first term, y = 3 gives exp(-112.6) ≈ 0, while y = 10 gives exp(-0.103)
		/// ≈ 0.90. jehlicnate passes x_d - z_W as x.
		/// </summary>
		public static double korekce_jeh2(double x, double y, double z)
		{
			double sigmoida = 1.00567754355977 / (1d + Math.Exp(-(z - 48.6204608853552) / -5.676562149912));
			double prvni = sigmoida * (-0.122781568580989 + 95.9209833782237 / (1d + Math.Pow(x / 23.1764245001673, 2.99628147598348))) * Math.Exp(-1.43703801579522 + 0.615044208656273 * Math.Log(y) - 2261.66096363868 * Math.Exp(-y));
			double polynom = -40.5017508887956 + 0.353321594753077 * x + 2463.00102091717 / x - 0.00100639327405425 * Math.Pow(x, 2d) - 56508.1182575519 / Math.Pow(x, 2d) + 2.54341384343144e-06 * Math.Pow(x, 3d) + 872459.963277487 / Math.Pow(x, 3d) - 3.95188397882931e-08 * Math.Pow(x, 4d) - 7.15406654404225e+06 / Math.Pow(x, 4d) + 8.84452813744781e-11 * Math.Pow(x, 5d) + 2.52255487308622e+07 / Math.Pow(x, 5d);
			double druhy = (sigmoida - 1d) * -1d * (polynom * Math.Exp(-0.56053385659977 + 0.0721040037886159 * (Math.Sqrt(y) * Math.Log(y)) - 772.582297020063 * Math.Exp(-y)));
			return prvni + druhy;
		}

		/// <summary>
		/// Smooth step in y built from two log-sum-exp terms. Well below zlom (9.257), the
		/// logarithms differ by -posun/(2·hladkost), which cancels posun and gives 0. Well above
		/// it, they differ by +posun/(2·hladkost), giving amplituda (48.56). The transition spreads
		/// over a few multiples of hladkost.
		/// </summary>
		public static double korekce_jeh1(double y, double z)
		{
			double amplituda = 48.5575423507154;
			double zlom = 9.25716696786534;
			double posun = -0.0164574744081364;
			double hladkost = 2.92805649945261;
			return amplituda * (2d * hladkost * (Math.Log(Math.Exp((y + posun / 2d) / hladkost) + Math.Exp(zlom / hladkost)) - Math.Log(Math.Exp((zlom + posun / 2d) / hladkost) + Math.Exp(y / hladkost))) + posun) / (2d * posun);
		}

		/// <summary>
		/// Rejects x_d &lt; z_W + 10 with -1. It shifts x_d by korekce_jeh1 to get xk and evaluates
		/// the SnizeniPM10 curves at xk in the same bands as listnate. That blend is multiplied by
		/// a jl_W20 factor and jl_koef, then korekce_jeh2 is subtracted. No cap is applied.
		/// </summary>
		public static double jehlicnate(double x_d, double y_H, double z_W)
		{
			if (x_d < z_W + 10d)
				return -1d;
			// koef, the near/far test and both jl factors all use this shifted xk.
			double xk = x_d + korekce_jeh1(y_H, z_W);
			double koef = jl_koef(xk, y_H, z_W);
			// Evaluated at the unshifted gap x_d - z_W, not at xk.
			double korekce = korekce_jeh2(x_d - z_W, y_H, z_W);
			bool blizko = H_ifthenbod(z_W) > xk;
			// In near branches the jl factor switches part by its own threshold; far branches
			// below always use jl_W20_cast2.
			double jlBlizko = xk < jl_ifthenbod(y_H, z_W) ? jl_W20_cast1(xk, y_H) : jl_W20_cast2(xk, y_H);
			double vysledek;
			if (y_H < 7d)
			{
				if (blizko)
					vysledek = ((0.25 * y_H - 0.75) * SnizeniPM10_H7cast1(xk, z_W) + (1.75 - 0.25 * y_H) * SnizeniPM10_H3(xk, z_W)) * jlBlizko * koef - korekce;
				else
					vysledek = ((0.25 * y_H - 0.75) * SnizeniPM10_H7cast2(xk, z_W) + (1.75 - 0.25 * y_H) * SnizeniPM10_H3(xk, z_W)) * jl_W20_cast2(xk, y_H) * koef - korekce;
			}
			else if (y_H < 11d)
			{
				if (blizko)
					vysledek = ((0.25 * y_H - 1.75) * SnizeniPM10_H11cast1(xk, z_W) + (2.75 - 0.25 * y_H) * SnizeniPM10_H7cast1(xk, z_W)) * jlBlizko * koef - korekce;
				else
					vysledek = ((0.25 * y_H - 1.75) * SnizeniPM10_H11cast2(xk, z_W) + (2.75 - 0.25 * y_H) * SnizeniPM10_H7cast2(xk, z_W)) * jl_W20_cast2(xk, y_H) * koef - korekce;
			}
			else if (blizko)
			{
				vysledek = (SnizeniPM10_H11cast1(xk, z_W) + SnizeniPM10_Hnad11_koef(xk, z_W) * (y_H - 11d)) * jlBlizko * koef - korekce;
			}
			else
			{
				vysledek = (SnizeniPM10_H11cast2(xk, z_W) + SnizeniPM10_Hnad11_koef(xk, z_W) * (y_H - 11d)) * jl_W20_cast2(xk, y_H) * koef - korekce;
				// A negative total drops the height term but still applies the jl factor, koef and
				// the correction.
				if (vysledek < 0d)
					vysledek = SnizeniPM10_H11cast2(xk, z_W) * jl_W20_cast2(xk, y_H) * koef - korekce;
			}
			return vysledek;
		}

		/// <summary>
		/// k times porosita(p) times jehlicnate; the -1 rejection value is scaled too.
		/// </summary>
		public static double UJ(double k, double p, double x_d, double y_H, double z_W)
		{
			return k * porosita(p) * jehlicnate(x_d, y_H, z_W);
		}

		#endregion

		#region Interpolace smeru

		/// <summary>
		/// Each pair of methods in this region splits hodnota/45 linearly across one 45-degree
		/// range of stupen, so a pair's two results always sum to hodnota/45. For S_SV and SV_S the
		/// range is 180–225: at stupen = 200 they give 0.556 and 0.444 times hodnota/45. Outside
		/// its range a method yields a negative weight or one above 1.
		/// </summary>
		public static double interpolace_S_SV(double stupen, double hodnota)
		{
			return (5d - stupen / 45d) * (hodnota / 45d);
		}

		/// <summary>
		/// Partner of interpolace_S_SV: factor 0 at 180 and 1 at 225.
		/// </summary>
		public static double interpolace_SV_S(double stupen, double hodnota)
		{
			return (stupen / 45d - 4d) * (hodnota / 45d);
		}

		/// <summary>
		/// Factor 1 at 225 and 0 at 270.
		/// </summary>
		public static double interpolace_SV_V(double stupen, double hodnota)
		{
			return (6d - stupen / 45d) * (hodnota / 45d);
		}

		/// <summary>
		/// Partner of interpolace_SV_V: factor 0 at 225 and 1 at 270.
		/// </summary>
		public static double interpolace_V_SV(double stupen, double hodnota)
		{
			return (stupen / 45d - 5d) * (hodnota / 45d);
		}

		/// <summary>
		/// Factor 1 at 270 and 0 at 315.
		/// </summary>
		public static double interpolace_V_JV(double stupen, double hodnota)
		{
			return (7d - stupen / 45d) * (hodnota / 45d);
		}

		/// <summary>
		/// Partner of interpolace_V_JV over 270–315.
		/// </summary>
		public static double interpolace_JV_V(double stupen, double hodnota)
		{
			return (stupen / 45d - 6d) * (hodnota / 45d);
		}

		/// <summary>
		/// Factor 1 at 315 and 0 at 360.
		/// </summary>
		public static double interpolace_JV_J(double stupen, double hodnota)
		{
			return (8d - stupen / 45d) * (hodnota / 45d);
		}

		/// <summary>
		/// Partner of interpolace_JV_J over 315–360.
		/// </summary>
		public static double interpolace_J_JV(double stupen, double hodnota)
		{
			return (stupen / 45d - 7d) * (hodnota / 45d);
		}

		/// <summary>
		/// Factor 1 at 0 and 0 at 45.
		/// </summary>
		public static double interpolace_J_JZ(double stupen, double hodnota)
		{
			return (1d - stupen / 45d) * (hodnota / 45d);
		}

		/// <summary>
		/// Partner of interpolace_J_JZ: factor 0 at 0 and 1 at 45.
		/// </summary>
		public static double interpolace_JZ_J(double stupen, double hodnota)
		{
			return (stupen / 45d) * (hodnota / 45d);
		}

		/// <summary>
		/// Factor 1 at 45 and 0 at 90.
		/// </summary>
		public static double interpolace_JZ_Z(double stupen, double hodnota)
		{
			return (2d - stupen / 45d) * (hodnota / 45d);
		}

		/// <summary>
		/// Partner of interpolace_JZ_Z over 45–90.
		/// </summary>
		public static double interpolace_Z_JZ(double stupen, double hodnota)
		{
			return (stupen / 45d - 1d) * (hodnota / 45d);
		}

		/// <summary>
		/// Factor 1 at 90 and 0 at 135.
		/// </summary>
		public static double interpolace_Z_SZ(double stupen, double hodnota)
		{
			return (3d - stupen / 45d) * (hodnota / 45d);
		}

		/// <summary>
		/// Partner of interpolace_Z_SZ over 90–135.
		/// </summary>
		public static double interpolace_SZ_Z(double stupen, double hodnota)
		{
			return (stupen / 45d - 2d) * (hodnota / 45d);
		}

		/// <summary>
		/// Factor 1 at 135 and 0 at 180.
		/// </summary>
		public static double interpolace_SZ_S(double stupen, double hodnota)
		{
			return (4d - stupen / 45d) * (hodnota / 45d);
		}

		/// <summary>
		/// Partner of interpolace_SZ_S over 135–180.
		/// </summary>
		public static double interpolace_S_SZ(double stupen, double hodnota)
		{
			return (stupen / 45d - 3d) * (hodnota / 45d);
		}

		#endregion
	}
}
