using System;
using UnityEngine;

namespace DubinsPath
{
	/// <summary>
	/// The shortest way on the water plane (x, z) from a position and heading to another position
	/// and heading for a ship that turns no tighter than a given radius: two arcs joined by a
	/// straight run, or three arcs (a Dubins path). Headings are yaw angles in radians, 0 facing
	/// +z and growing towards +x, as transform.eulerAngles.y.
	/// </summary>
	public class DubinsGeneratePaths
	{
		private enum Word { LSL, RSR, LSR, RSL, RLR, LRL }

		private const double TWO_PI = Math.PI * 2.0;

		/// <summary>The shortest of the six kinds of path, or null when start and goal are the same place and heading.</summary>
		public OneDubinsPath GetShortestDubinsPaths(float turnRadius, Vector3 startPos, float startHeading, Vector3 goalPos, float goalHeading)
		{
			if (turnRadius <= 0f) return null;

			// Plane angles count from +x towards +z.
			double th0 = Math.PI / 2.0 - startHeading;
			double th1 = Math.PI / 2.0 - goalHeading;
			double dx = goalPos.x - startPos.x;
			double dy = goalPos.z - startPos.z;
			double d = Math.Sqrt(dx * dx + dy * dy) / turnRadius;
			double phi = Math.Atan2(dy, dx);
			double alpha = Mod2Pi(th0 - phi);
			double beta = Mod2Pi(th1 - phi);

			OneDubinsPath best = null;
			foreach (Word word in Enum.GetValues(typeof(Word)))
			{
				double t, p, q;
				if (!Segments(word, alpha, beta, d, out t, out p, out q)) continue;
				double length = (t + p + q) * turnRadius;
				if (length <= 0.0) continue;
				if (best == null || length < best.totalLength)
					best = new OneDubinsPath(Kinds(word), new[] { t, p, q }, turnRadius, startPos, th0, goalPos);
			}
			return best;
		}

		private static char[] Kinds(Word word)
		{
			return word.ToString().ToCharArray();
		}

		private static double Mod2Pi(double a)
		{
			a %= TWO_PI;
			return a < 0 ? a + TWO_PI : a;
		}

		/// <summary>The three segment lengths in turn radii; false when this kind of path cannot join them.</summary>
		private static bool Segments(Word word, double a, double b, double d, out double t, out double p, out double q)
		{
			t = p = q = 0;
			double sa = Math.Sin(a), sb = Math.Sin(b), ca = Math.Cos(a), cb = Math.Cos(b), cab = Math.Cos(a - b);
			double tmp;
			switch (word)
			{
				case Word.LSL:
					tmp = 2 + d * d - 2 * cab + 2 * d * (sa - sb);
					if (tmp < 0) return false;
					p = Math.Sqrt(tmp);
					tmp = Math.Atan2(cb - ca, d + sa - sb);
					t = Mod2Pi(-a + tmp);
					q = Mod2Pi(b - tmp);
					return true;
				case Word.RSR:
					tmp = 2 + d * d - 2 * cab + 2 * d * (sb - sa);
					if (tmp < 0) return false;
					p = Math.Sqrt(tmp);
					tmp = Math.Atan2(ca - cb, d - sa + sb);
					t = Mod2Pi(a - tmp);
					q = Mod2Pi(-b + tmp);
					return true;
				case Word.LSR:
					tmp = -2 + d * d + 2 * cab + 2 * d * (sa + sb);
					if (tmp < 0) return false;
					p = Math.Sqrt(tmp);
					tmp = Math.Atan2(-ca - cb, d + sa + sb) - Math.Atan2(-2.0, p);
					t = Mod2Pi(-a + tmp);
					q = Mod2Pi(-Mod2Pi(b) + tmp);
					return true;
				case Word.RSL:
					tmp = -2 + d * d + 2 * cab - 2 * d * (sa + sb);
					if (tmp < 0) return false;
					p = Math.Sqrt(tmp);
					tmp = Math.Atan2(ca + cb, d - sa - sb) - Math.Atan2(2.0, p);
					t = Mod2Pi(a - tmp);
					q = Mod2Pi(b - tmp);
					return true;
				case Word.RLR:
					tmp = (6 - d * d + 2 * cab + 2 * d * (sa - sb)) / 8;
					if (Math.Abs(tmp) > 1) return false;
					p = Mod2Pi(TWO_PI - Math.Acos(tmp));
					t = Mod2Pi(a - Math.Atan2(ca - cb, d - sa + sb) + p / 2);
					q = Mod2Pi(a - b - t + p);
					return true;
				default: // LRL
					tmp = (6 - d * d + 2 * cab + 2 * d * (sb - sa)) / 8;
					if (Math.Abs(tmp) > 1) return false;
					p = Mod2Pi(TWO_PI - Math.Acos(tmp));
					t = Mod2Pi(-a - Math.Atan2(ca - cb, d + sa - sb) + p / 2);
					q = Mod2Pi(Mod2Pi(b) - a - t + p);
					return true;
			}
		}
	}

	/// <summary>
	/// One path found by DubinsGeneratePaths: three segments, each a left arc (L), a right arc
	/// (R) or a straight run (S).
	/// </summary>
	public class OneDubinsPath
	{
		private readonly char[] kinds;
		private readonly double[] lengths;   // in world units
		private readonly double radius;
		private readonly Vector3 start;
		private readonly double startAngle;  // plane angle, from +x towards +z
		private readonly Vector3 goal;

		public readonly float totalLength;

		public OneDubinsPath(char[] kinds, double[] lengthsInRadii, double radius, Vector3 start, double startAngle, Vector3 goal)
		{
			this.kinds = kinds;
			this.radius = radius;
			this.start = start;
			this.startAngle = startAngle;
			this.goal = goal;
			lengths = new double[lengthsInRadii.Length];
			double total = 0;
			for (int i = 0; i < lengths.Length; ++i)
			{
				lengths[i] = lengthsInRadii[i] * radius;
				total += lengths[i];
			}
			totalLength = (float)total;
		}

		/// <summary>The point reached after the share t (0 to 1) of the whole length; the height goes evenly from start to goal.</summary>
		public Vector3 GetPosition(float t)
		{
			t = Mathf.Clamp01(t);
			double left = t * totalLength;
			double x = start.x, y = start.z, th = startAngle;
			for (int i = 0; i < kinds.Length && left > 0; ++i)
			{
				double run = Math.Min(left, lengths[i]);
				Move(kinds[i], run, ref x, ref y, ref th);
				left -= run;
			}
			return new Vector3((float)x, Mathf.Lerp(start.y, goal.y, t), (float)y);
		}

		private void Move(char kind, double run, ref double x, ref double y, ref double th)
		{
			double turn = run / radius;
			switch (kind)
			{
				case 'L':
					x += radius * (Math.Sin(th + turn) - Math.Sin(th));
					y -= radius * (Math.Cos(th + turn) - Math.Cos(th));
					th += turn;
					break;
				case 'R':
					x -= radius * (Math.Sin(th - turn) - Math.Sin(th));
					y += radius * (Math.Cos(th - turn) - Math.Cos(th));
					th -= turn;
					break;
				default:
					x += run * Math.Cos(th);
					y += run * Math.Sin(th);
					break;
			}
		}
	}
}
