using UnityEngine;
using System.Xml.Serialization;

namespace Renranix.SmartObject {
	/// <summary>
	/// Save application side model meta data
	/// /!\ WARNING count in real world CM
	/// </summary>
	[System.Serializable]
	public class ModelInnerMetaData 
	{
		/// <summary>
		/// Orientation applied to the model on the application side.
		/// </summary>
		public Quaternion Rotation;
		public Vector3 Scale;
	}


	/// <summary>
	/// Save server side model meta data
	/// /!\ WARNING count in file size!
	/// </summary>
	[System.Serializable]
	public class ModelServerSideMetaData 
	{
		public ModelInnerMetaData InnerMD;
		/// <summary>
		/// Display name kept with the server side copy of the model.
		/// </summary>
		public string Name;
		public string Tags;
	}
}
