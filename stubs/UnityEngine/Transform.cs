// Stand-in of the game engine for this project: written from the callers in src/, not the engine's code.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Place, scale and turn about z. A child keeps its place relative to its parent, mirrored by the
	/// parent's scale and turned by its rotation.
	/// </summary>
	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		internal float localAngle;
		internal Transform parent;
		internal List<Transform> children = new List<Transform>();

		internal Transform () {
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
			set { localPosition = parent == null ? value : parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return new Quaternion { angle = Angle }; }
		}

		float Angle {
			get { return parent == null ? localAngle : parent.Angle + localAngle; }
		}

		Vector3 LossyScale {
			get {
				if (parent == null)
					return localScale;
				Vector3 outer = parent.LossyScale;
				return new Vector3(outer.x * localScale.x, outer.y * localScale.y, outer.z * localScale.z);
			}
		}

		/// <summary>
		/// Hangs this transform under another, keeping its local place (the host's part builds with it).
		/// </summary>
		public void SetParent (Transform newParent) {
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}

		public Transform Find (string childName) {
			return children.Find(c => c.gameObject.name == childName);
		}

		public void Translate (float x, float y, float z) {
			Translate(new Vector3(x, y, z));
		}

		public void Translate (Vector3 translation) {
			Vector2 turned = Turn(Angle, translation);
			position = position + new Vector3(turned.x, turned.y, translation.z);
		}

		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			float turn = axis.z < 0 ? -angle : angle;
			Vector2 offset = Turn(turn, position - point);
			position = new Vector3(point.x + offset.x, point.y + offset.y, position.z);
			localAngle += turn;
		}

		Vector3 TransformPoint (Vector3 local) {
			Vector3 scale = LossyScale;
			Vector2 turned = Turn(Angle, new Vector2(local.x * scale.x, local.y * scale.y));
			Vector3 origin = position;
			return new Vector3(origin.x + turned.x, origin.y + turned.y, origin.z + local.z);
		}

		Vector3 InverseTransformPoint (Vector3 world) {
			Vector3 scale = LossyScale;
			Vector3 origin = position;
			Vector2 turned = Turn(-Angle, world - origin);
			return new Vector3(turned.x / scale.x, turned.y / scale.y, world.z - origin.z);
		}

		static Vector2 Turn (float degrees, Vector2 v) {
			double radians = degrees * Math.PI / 180.0;
			float cos = (float)Math.Cos(radians), sin = (float)Math.Sin(radians);
			return new Vector2(v.x * cos - v.y * sin, v.x * sin + v.y * cos);
		}
	}
}
