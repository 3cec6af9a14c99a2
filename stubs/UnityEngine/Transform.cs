// Stand-in for Unity's Transform: local position, rotation and scale under a parent, with the
// world values, LookAt, Rotate, forward and InverseTransformPoint worked out through the hierarchy.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Transform : Component
	{
		Vector3 lp;
		Quaternion lr = Quaternion.identity;
		Vector3 ls = Vector3.one;
		Transform up;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }

		/// <summary>
		/// Setting the parent keeps the world position, rotation and scale.
		/// </summary>
		public Transform parent
		{
			get { return up; }
			set
			{
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				if (!(up is null)) up.children.Remove(this);
				up = value;
				if (!(up is null)) up.children.Add(this);
				position = p;
				rotation = r;
				Vector3 ps = up is null ? Vector3.one : up.lossyScale;
				ls = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
			}
		}

		/// <summary>
		/// Puts a child under this transform keeping its local values (scene building, Instantiate).
		/// </summary>
		internal void Adopt(Transform child)
		{
			child.up = this;
			children.Add(child);
		}

		public Vector3 position
		{
			get { return up is null ? lp : up.TransformPoint(lp); }
			set { lp = up is null ? value : up.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return up is null ? lr : up.rotation * lr; }
			set { lr = up is null ? value : Quaternion.Inverse(up.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
			set { if (value.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(value); }
		}

		public Vector3 lossyScale { get { return up is null ? ls : Vector3.Scale(up.lossyScale, ls); } }

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 q = lp + lr * Vector3.Scale(ls, p);
			return up is null ? q : up.TransformPoint(q);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 q = Quaternion.Inverse(lr) * ((up is null ? p : up.InverseTransformPoint(p)) - lp);
			return new Vector3(Div(q.x, ls.x), Div(q.y, ls.y), Div(q.z, ls.z));
		}

		static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(d);
		}

		/// <summary>
		/// Turns by the Euler angles about the local axes.
		/// </summary>
		public void Rotate(Vector3 eulerAngles) { lr = lr * Quaternion.Euler(eulerAngles); }

		/// <summary>
		/// Direct children only, active or not.
		/// </summary>
		public Transform FindChild(string name)
		{
			foreach (Transform c in children)
				if (!c.destroyed && c.name == name) return c;
			return null;
		}
	}
}
