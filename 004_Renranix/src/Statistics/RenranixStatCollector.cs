using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Renranix.Logging;
using Utils;

namespace Renranix.Statistics
{
	/// <summary>
	/// Counts adSpot statistics
	/// </summary>
	internal class RenranixStatCollector : CameraColorCounterBase
	{
		#region fields

		private const string ShaderIdColorPropertyName = "_ObjIDColor";
		private float lastCalcTime;
		private float lastCalcDeltaTime;
		private float lastDataSendingTime;

		public event Action OnStatDataReadyForSending;

		private Dictionary<int, GameObject> objectBoxes = new Dictionary<int, GameObject>();

		private readonly List<AdSpot> registeredAdSpots = new List<AdSpot>();

		#endregion

		#region constructors


		/// <summary>
		/// Subscribes to the camera processor once a second, so the render pass calls back into
		/// OnBeforeColorCalculation and OnAfterColorCalculation.
		/// </summary>
		public RenranixStatCollector(Transform owner, ICameraProcessor cameraProcessor) : base(owner, Shader.Find(SDKConfig.RenranixStatCalculationShaderName))
		{
			lastCalcTime = Time.time;
			cameraProcessor.Subscribe(this, SDKConfig.StatCalculationFrequencySeconds);
		}

		#endregion

		#region public

		/// <summary>
		/// A duplicate, or a spot whose asset is empty, is ignored. Such a spot gets no bounding
		/// box, so it is never measured.
		/// </summary>
		public void RegisterAdSpot(AdSpot adSpot)
		{
			if (registeredAdSpots.Contains(adSpot))
				return;

			if (adSpot.Asset.IsEmpty)
				return;
			
			registeredAdSpots.Add(adSpot);

			adSpot.OnBrandedAssetLoaded += AdSpot_OnBrandedAssetLoaded;

			ReloadAsset(adSpot);
			
			// reset and start a new time period
			adSpot.StatData.StartNewPeriod();
		}

		/// <summary>
		/// Creates the bounding box on first use and keys it by the adSpot's instance id. Later
		/// calls only re-apply the bounds, so a branded asset that loads later resizes the existing
		/// box.
		/// </summary>
		private void ReloadAsset(AdSpot adSpot)
		{
			if (adSpot.Asset.IsEmpty)
				return;

			var asset = adSpot.Asset.GameObject;
			var id = adSpot.GetInstanceID();
			GameObject boundingBox;
			if (!objectBoxes.TryGetValue(id, out boundingBox))
			{
				boundingBox = RenranixStatisticsUtils.CreateBoundsCube(adSpot.transform, adSpot.assetBounds, false);
				boundingBox.SetActive(false); // start with off state (it will be on for the time of color calculations)

				// register Id with color comparer
				objectBoxes[id] = boundingBox;

				// register color for object pixel counting
				var boundingBoxObjColor = GetUniqColor(boundingBox.GetInstanceID());

				// setup material of object box with corresponding unique color
				boundingBox.SetMaterialProperty(mat => mat.SetColor(ShaderIdColorPropertyName, boundingBoxObjColor), logger);
			}
			else
			{
				// apply Bounds to transform (scale and position)
				// update transform of registered bounding box
				adSpot.assetBounds.ApplyToTransform(boundingBox.transform);
			}

			// The 0.999 shrink is applied on every reload. A box reloaded n times ends at 0.999^n
			// of its bounds, unless ApplyToTransform resets the scale first.
			boundingBox.transform.localScale *= 0.999f; // reduce bounding box size For precision of detecting visible parts

			boundingBox.name = "SOBoundingBox:" + asset.name;
		}

		private void AdSpot_OnBrandedAssetLoaded(AdSpot adSpot)
		{
			ReloadAsset(adSpot);
		}

		/// <summary>
		/// Both the box colour and the adSpot id are released. Unregistering a spot that was never
		/// registered returns early, before any dictionary lookup can throw.
		/// </summary>
		internal void UnRegisterAdSpot(AdSpot adSpot)
		{
			if (!registeredAdSpots.Contains(adSpot))
				return;
			
			registeredAdSpots.Remove(adSpot);

			var id = adSpot.GetInstanceID();
			var boundingBox = objectBoxes[id];
			var boundingBoxId = boundingBox.GetInstanceID();
			RemoveColorForObject(boundingBoxId);
			UnityEngine.Object.DestroyImmediate(boundingBox);

			objectBoxes.Remove(id);
			RemoveColorForObject(id);

			adSpot.OnBrandedAssetLoaded -= AdSpot_OnBrandedAssetLoaded;

			// reset and start a new time period
			adSpot.StatData.StartNewPeriod();
		}

		#endregion

		#region private
		
		private void CalcDetailedStatistics(ICameraProcessorInfo cameraProcessorInfo)
		{
			// traverse registered adSpots
			foreach (var adSpot in registeredAdSpots)
			{
				CalcDetailedStatisticsForAdSpot(adSpot, cameraProcessorInfo);
			}
		}

		/// <summary>
		/// objectBoxes[id] throws if the spot has no box. The registration rules keep this from
		/// happening, because every registered spot got a box in ReloadAsset.
		/// </summary>
		private void CalcDetailedStatisticsForAdSpot(AdSpot adSpot, ICameraProcessorInfo cameraProcessorInfo)
		{
			var id = adSpot.GetInstanceID();
			
			// if is null - it's means something went wrong and should be fixed
			if (adSpot.Asset.GameObject == null)
				return;

			var boundingBox = objectBoxes[id];
			var objColor = ObjectIdColors[boundingBox.GetInstanceID()];
			var halfSize = boundingBox.transform.lossyScale * 0.5f;
			
			// get geometrical data
			var boxCenter = boundingBox.transform.position;
			var boxRotation = boundingBox.transform.rotation;
			bool isInCenter = false;
			var renderCamera = cameraProcessorInfo.RenderCamera;
			// endof get geometrical data

			var data = adSpot.StatData;
			data.CurrentDistance = (adSpot.transform.position - cameraProcessorInfo.RenderCamera.transform.position).magnitude;

			var viewpotentialAdSpotArea = cameraProcessorInfo.RenderTextureWidth * cameraProcessorInfo.RenderTextureHeight;
			var boundingBoxArea = PixelCounter[objColor];

			// Below 6 pixels the spot counts as not visible, which keeps stray edge pixels out of
			// the averages.
			const int PixelsMinThreshold = 6;

			if (boundingBoxArea >= PixelsMinThreshold)
			{
				// This is the fraction of the render texture covered by the box. For example, 640
				// pixels of a 128x80 texture gives 0.0625.
				data.CurrentAreaBoxPixels = boundingBoxArea / (float)viewpotentialAdSpotArea;
				data.CurrentAreaObjPixels = data.CurrentAreaBoxPixels;

				var boundingBoxPotentialArea = Utils.GeometricalUtils.CalcProjectionAreaForBox(boxCenter, boxRotation, halfSize, renderCamera, out isInCenter);
				// If the projected area is zero or NaN, the division is skipped. The visible part
				// is then reported as 0 rather than as infinity or NaN.
				if (boundingBoxPotentialArea != 0 && !float.IsNaN(boundingBoxPotentialArea))
				{
					data.CurrentAreaBoxGeometricCalc = boundingBoxPotentialArea;
					// Visible part is the pixel area divided by the geometric area. It falls below
					// 1 when other objects occlude the box.
					data.CurrentVisiblePart = data.CurrentAreaBoxPixels / data.CurrentAreaBoxGeometricCalc;
				}
				else
				{
					data.CurrentAreaBoxGeometricCalc = 0;
					data.CurrentVisiblePart = 0;
				}
			}
			else
			{
				data.CurrentAreaBoxPixels = 0;
				data.CurrentAreaObjPixels = 0;
				data.CurrentVisiblePart = 0;
				data.CurrentAreaBoxGeometricCalc = 0;
			}
			data.IsInCenter = isInCenter;
			
			// The time-dependent update must run after the Current* values are set, because it
			// averages the values from this frame.
			adSpot.StatData.UpdateTimeDependentData(lastCalcDeltaTime);
		}

		/// <summary>
		/// The boxes and the real assets are always toggled in opposite states, so only one of them
		/// is in the colour render at a time.
		/// </summary>
		private void ToggleObjects(bool active)
		{
			// activate or deactivate bounding boxes
			foreach (var boundingBox in objectBoxes.Values)
			{
				boundingBox.SetActive(active);
			}

			// activate or deactivate AdSpot objects (which are not on there position actually)
			foreach (var adSpot in registeredAdSpots)
			{
				adSpot.Asset.GameObject.SetActive(!active);
			}
		}

		#endregion

		#region overriden

		protected override void OnBeforeColorCalculation(ICameraProcessorInfo info)
		{
			// update timers
			var currentTime = Time.time;
			// The time since the previous calculation is the weight used for TimeVisible and
			// TimeInCenter. On the first call it is the time since the collector was created.
			lastCalcDeltaTime = currentTime - lastCalcTime;
			lastCalcTime = currentTime;

			ToggleObjects(true);
		}

		protected override void OnAfterColorCalculation(ICameraProcessorInfo info)
		{
			// calc interval for sending data
			const float sendingInterval = SDKConfig.StatDataSendingFrequencySeconds;
			var currentTime = Time.time;
			var deltaSendingTime = currentTime - lastDataSendingTime;

			CalcDetailedStatistics(info);

			// Data is sent at most once every 5 seconds of game time. The periods are restarted
			// first, so the send handlers read the averages and length of the finished period.
			if (deltaSendingTime >= sendingInterval)
			{
				// reset and start a new time period
				foreach (var adSpot in registeredAdSpots)
				{
					adSpot.StatData.StartNewPeriod();
				}
				
				if(OnStatDataReadyForSending != null)
					OnStatDataReadyForSending();
				
				lastDataSendingTime = currentTime;
			}

			// Restores the real assets for normal rendering. Without this, the coloured boxes
			// would stay visible.
			ToggleObjects(false);
		}

		#endregion

		#region logger
		static ILogger logger = LoggerFactory.Get(typeof(RenranixStatCollector));
		#endregion
	}
}
