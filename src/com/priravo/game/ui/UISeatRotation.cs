/*
 * Sets the z rotation of the assigned transforms from a per-seat angle table whenever the base
 * seat view refreshes. The seat index selects the angle, and x and y rotation are kept.
 */
using com.priravo.utils;
using System;
using UnityEngine;
namespace com.priravo.game.ui
{
	public class UISeatRotation : UIBaseSeat
	{
		[SerializeField]
		private Transform[] rotationGameObjects;

		[SerializeField]
		private float[] rotations = new float[]
		{
			0f,
			90f,
			180f,
			270f
		};
		protected override void updateShow()
		{
			base.updateShow();
			try
			{
				if (this.rotationGameObjects != null && this.rotations != null)
				{
					// The seat index selects the angle: by default seat 2 gives 180 degrees. An
					// index past the table throws inside the try, and no transform is rotated.
					float z = this.rotations[this.getSeatIndex()];
					int i = 0;
					int num = this.rotationGameObjects.Length;
					while (i < num)
					{
						Vector3 localEulerAngles = this.rotationGameObjects[i].localEulerAngles;
						localEulerAngles.z = z;
						this.rotationGameObjects[i].localEulerAngles = localEulerAngles;
						i++;
					}
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
