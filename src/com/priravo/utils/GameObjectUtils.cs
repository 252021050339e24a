/*
 * Helpers that walk a transform's parent chain upward to relate a descendant to an ancestor.
 */
using System;
using UnityEngine;

namespace com.priravo.utils
{
	public class GameObjectUtils
	{
		/// <summary>
		/// 判断对象是对方的后代
		/// </summary>
		/// <param name="parent">Object.</param>
		/// <param name="child">Child object</param>
		public static bool isChildren(GameObject parent, GameObject child)
		{
			if (parent == null || child == null) {
				return false;
			}
			
			Transform pt = parent.transform;
			// The walk starts at child itself, so an object counts as its own descendant.
			for (Transform ct = child.transform; ct != null; ct = ct.parent) {
				if (ct == pt) {
					return true;
				}
			}
			return false;
		}
		
		/// <summary> 
		/// 获取包含该后代的父对象的直接子对象
		/// </summary>
		/// <param name="parent">Object.</param>
		/// <param name="child">Child object</param>
		public static GameObject getChildren(GameObject parent, GameObject child)
		{
			if (parent == null || child == null) {
				return null;
			}
			        
			Transform pt = parent.transform;
			// For A/B/C, getChildren(A, C) returns B. It returns null when child is parent or is
			// not under it.
			for (Transform ct = child.transform; ct != null; ct = ct.parent) {
				if (ct.parent == pt) {
					return ct.gameObject;
				}
			}
			return null;
		}
	}
}
