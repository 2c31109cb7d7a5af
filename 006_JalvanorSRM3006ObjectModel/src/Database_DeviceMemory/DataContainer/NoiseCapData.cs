/*
 * Stores a noise cap factor and an on/off flag. TrySetNoiseCap checks the factor against a fixed
 * set of allowed values and stores both values only when the check passes. SetNoiseCap does the
 * same but turns a failure into an ArgumentException that carries LastError. Clone builds its copy
 * through SetNoiseCap, and Equals compares both values.
 */
using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer
{
	public class NoiseCapData : ItemTryParseBase, INoiseCapData
	{
		private int _noiseCapFactor;
		private bool _noiseCap;

		public int NoiseCapFactor
		{
			get
			{
				return _noiseCapFactor;
			}
		}

		public bool NoiseCap
		{
			get
			{
				return _noiseCap;
			}
		}
		public void SetNoiseCap(int factor, bool isNoiseCap)
		{
			if(!this.TrySetNoiseCap(factor, isNoiseCap))
			{
				throw new ArgumentException(this.LastError);
			}
		}
		/// <summary>
		/// When the factor is invalid, the factor and the flag both keep their old values.
		/// LastError has already been set by CheckValidFactor.
		/// </summary>
		public bool TrySetNoiseCap(int factor, bool isNoiseCap)
		{
			if(!CheckValidFactor(factor))
			{
				return false;
			}
			_noiseCapFactor = factor;
			_noiseCap = isNoiseCap;
			return true;
		}

		/// <summary>
		/// The factor must be exactly 0, 3, 6, 10, 15 or 20. For example, 5 fails and sets
		/// LastError to the localized text, while 10 passes.
		/// </summary>
		private bool CheckValidFactor(int factor)
		{
			int[] possibleValues = {0,3,6,10,15,20};

			List<int> listOfVAlidFactors = new List<int>(possibleValues);
			if (listOfVAlidFactors.Contains(factor))
			{
				return true;
			}
			LastError = LanguagePicker.Instance.GetValueForID("ID_InvalidNoiseCapFactor");

			return false;
		}

		public object Clone()
		{
			INoiseCapData newNoiseCapData = new NoiseCapData();
			newNoiseCapData.SetNoiseCap(this.NoiseCapFactor, this.NoiseCap);
			return newNoiseCapData;

		}

		/// <summary>
		/// Equal only when the other instance is not null and both the factor and the flag match.
		/// </summary>
		public bool Equals(NoiseCapData other)
		{
			if (other == null)
			{
				return false;
			}

			if(other.NoiseCapFactor != this.NoiseCapFactor)
			{
				return false;
			}

			if (other.NoiseCap != this.NoiseCap)
			{
				return false;
			}

			return true;
		}
	}
}
