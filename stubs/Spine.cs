// Stand-in for the Spine runtime (skeletal animation): SkeletonAnimation and the skin calls only.
// Nothing is animated or drawn; the skeleton keeps its skins and the one set on it.
using System;
using System.Collections.Generic;
using UnityEngine;

public class SkeletonAnimation : MonoBehaviour
{
	public Spine.Skeleton skeleton;
}

namespace Spine
{
	public class Skin
	{
		public readonly string name;
		public Skin(string name) { this.name = name; }
	}

	public class SkeletonData
	{
		public readonly List<Skin> skins = new List<Skin>();

		/// <summary>Null when the skin is not there.</summary>
		public Skin FindSkin(string skinName) { return skins.Find(s => s.name == skinName); }
	}

	public class Skeleton
	{
		public SkeletonData data;
		public Skin Skin { get; private set; }
		public bool InSetupPose { get; private set; }

		public Skeleton(SkeletonData data) { this.data = data; }

		public void SetSkin(string skinName)
		{
			Skin found = data.FindSkin(skinName);
			if (found == null) throw new ArgumentException("Skin not found: " + skinName);
			Skin = found;
			InSetupPose = false;
		}

		public void SetToSetupPose() { InSetupPose = true; }
	}
}
