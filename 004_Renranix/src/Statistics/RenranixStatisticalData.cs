using UnityEngine;

namespace Renranix.Statistics
{
	/// <summary>
	/// Counts adSpot statistics
	/// </summary>
	internal class RenranixStatisticalData
	{
		/// <summary>
		/// A value of -1 means not measured yet. Any value greater than 0 in CurrentAreaBoxPixels
		/// makes IsVisible true.
		/// </summary>
		public float CurrentDistance = -1;
		public float CurrentAreaBoxGeometricCalc = -1;		//	0-1  -  viewability geometry
		public float CurrentAreaObjPixels = -1;				//	0-1  -  viewability obj pixels
		public float CurrentAreaBoxPixels = -1;				//  0-1  -  viewability bounding box pixels

		/// <summary>
		/// Only visible fragment of adSpot
		/// </summary>
		public float CurrentVisiblePart = -1;				//  0-1  -  Only visible fragment of adSpot

		public bool IsInCenter = false;         // current
		public bool BrandedAssetLoading = false;

		/// <summary>
		/// On screen area (average) during last period for current adSpot.
		/// </summary>
		public float AverageOnScreenAreaForPeriod
		{
			get; protected set;
		}

		/// <summary>
		/// Visible part only (average) during last period for current adSpot.
		/// </summary>
		public float AverageVisiblePartForPeriod
		{
			get; protected set;
		}

		protected float currentAverageAreaObj;
		protected float currentAverageVisiblePart;
		protected float currentPeriodDuration;
		protected ulong numOfTotalMeasurements;
		protected ulong numOfMeasurementsForPeriod;

		/// <summary>
		/// On screen area (average) whole game session for the current adSpot. (will be useful if user connected from mobile device and wish to see statistical data).
		/// </summary>
		public float AverageOnScreenAreaAllTime
		{
			get; protected set;
		}

		/// <summary>
		/// adSpot average distance from camera whole game session.
		/// </summary>
		public float AverageDistanceAllTime
		{
			get; protected set;
		}

		/// <summary>
		/// Measured only when it's visible by camera (means it's counts where it's really visible by another objects)
		/// </summary>
		public float TimeVisible
		{
			get; protected set;
		}

		/// <summary>
		/// measured only when it's visible in screen center
		/// </summary>
		public float TimeInCenter
		{
			get; protected set;
		}

		/// <summary>
		/// Time for the last period
		/// </summary>
		public float PeriodDuration
		{
			get; protected set;
		}

		public bool IsVisible
		{
			get { return CurrentAreaBoxPixels > 0; }
		}

		public float AverageViewability
		{
			// The product of two averages in the range 0 to 1. For example, 0.1 on-screen area
			// times 0.5 visible part gives 0.05.
			get { return AverageOnScreenAreaForPeriod * AverageVisiblePartForPeriod; }
		}

		/// <summary>
		/// Called once per measurement. The per-period and all-time averages are running means, so
		/// they need no sample storage.
		/// </summary>
		public void UpdateTimeDependentData(float deltaTime)
		{
            currentPeriodDuration += deltaTime;

			ulong totalCount;
			ulong periodCount;

			// update main counter (till application end)
			totalCount = ++numOfTotalMeasurements;
			
			// This is a running mean. With 3 samples averaging 10 and a new value of 14, the
			// result is (10*2+14)/3 ≈ 11.33.
			AverageDistanceAllTime = (AverageDistanceAllTime * (totalCount - 1) + CurrentDistance) / totalCount;

			// update average data for whole application timeline (a sample where it is not visible counts as 0)
			AverageOnScreenAreaAllTime = (AverageOnScreenAreaAllTime * (totalCount - 1) + CurrentAreaBoxPixels) / totalCount;

			if (IsVisible)
			{
				TimeVisible += deltaTime;

				if (IsInCenter)
				{
					TimeInCenter += deltaTime;
				}
			}

			// update main counter (for current time period data)
			periodCount = numOfMeasurementsForPeriod++;

			// update statistics for current time interval
			currentAverageAreaObj		= (currentAverageAreaObj * periodCount + CurrentAreaObjPixels) / (periodCount + 1);
			currentAverageVisiblePart	= (currentAverageVisiblePart * periodCount + CurrentVisiblePart) / (periodCount + 1);
		}

		/// <summary>
		/// Starts new period and sets last period calculated.  ***(should be called, when user data is ready for sending!!!)***
		/// </summary>
		public void StartNewPeriod()
		{
			// just set last period data
			AverageOnScreenAreaForPeriod	= currentAverageAreaObj;
			AverageVisiblePartForPeriod		= currentAverageVisiblePart;
			PeriodDuration					= currentPeriodDuration;

			// reset period data
			currentAverageAreaObj			= 0;
			currentAverageVisiblePart		= 0;
			numOfMeasurementsForPeriod		= 0;
            currentPeriodDuration = 0;
		}
	}

}
