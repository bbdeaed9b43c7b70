/*
 * Holds one OBJ material's colors, scalars and texture map names as plain public fields with no
 * behavior, so whatever fills or reads it works on each field directly.
 */
using UnityEngine;
namespace Renranix.SmartObject
{
	/// <summary>
	/// Class for an OBJ material.
	/// </summary>
	public class OBJMaterial {
		public string Name = "";

		public Color Ka;
		public Color Kd;
		public Color Ks;
		public Color Ke;
		public float d;
		public float Tr;
		public bool halo = false;
		public int illum;
		public float Ns;
		public float Ni;
		public Color Tf;
		public string map_Ka = "";
		public string map_Kd = "";
		public string map_Ks = "";
		public string map_Ns = "";
		public string map_d = "";
		/// <summary>
		/// Unlike map_Ka through map_bump, this field and map_Pr, map_Pm and norm start as null
		/// rather than an empty string, so readers must check for null.
		/// </summary>
		public string map_Ke;
		public string map_bump = "";
		public float Pr;
		public string map_Pr;
		public float Pm;
		public string map_Pm;
		public float Ps;
		string map_Ps;
		public float Pc;
		public float Pcr;
		public float aniso;
		public float anisor;
		public string norm;

	}
}
