// Stand-in of the game engine for this project: written from the callers in src/, not the engine's code.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Plain 2D physics: gravity, forces, solid colliders that keep bodies out (with friction), and the
	/// contact callbacks.
	/// </summary>
	public static class Physics2D {
		/// <summary>
		/// Gravity is fixed straight down here; in Unity, Physics2D.gravity is a vector that
		/// scripts can set, (0, -9.81) by default.
		/// </summary>
		const float gravity = -9.81f;
		/// <summary>
		/// One friction serves every solid contact here; Unity takes friction from each collider's
		/// physics material (0.4 for the default one) and also applies bounciness, which this stub
		/// lacks.
		/// </summary>
		const float friction = 0.4f;
		const float contactGap = 0.01f;
		// Pairs in contact after the last step, and whether each one touched as a trigger pair.
		internal static Dictionary<(Collider2D, Collider2D), bool> touching = new Dictionary<(Collider2D, Collider2D), bool>();

		/// <summary>
		/// The nearest collider on the mask's layers that the circle touches, or null.
		/// </summary>
		public static Collider2D OverlapCircle (Vector2 point, float radius, int layerMask) {
			Collider2D nearest = null;
			float nearestDistance = 0f;
			foreach (Collider2D c in Engine.All<Collider2D>()) {
				if ((layerMask & (1 << c.gameObject.layer)) == 0)
					continue;
				float distance = Distance(c, point);
				if (distance <= radius && (nearest == null || distance < nearestDistance)) {
					nearest = c;
					nearestDistance = distance;
				}
			}
			return nearest;
		}

		internal static void Step () {
			float dt = Time.deltaTime;
			List<Collider2D> colliders = Engine.All<Collider2D>();
			Dictionary<Collider2D, Rigidbody2D> bodies = new Dictionary<Collider2D, Rigidbody2D>();
			foreach (Collider2D c in colliders)
				bodies[c] = BodyOf(c.transform);
			// Pairs that pressed into each other while moving touch, even if they have parted since.
			HashSet<(Collider2D, Collider2D)> pressed = new HashSet<(Collider2D, Collider2D)>();
			foreach (Rigidbody2D body in Engine.All<Rigidbody2D>()) {
				Vector2 force = body.force;
				body.force = Vector2.zero;
				if (body.isKinematic)
					continue;
				body.velocity = body.velocity + force * dt + new Vector2(0f, gravity * body.gravityScale * dt);
				body.transform.position = body.transform.position + (Vector3)(body.velocity * dt);
				foreach (Collider2D own in colliders) {
					if (own.isTrigger || bodies[own] != body)
						continue;
					foreach (Collider2D other in colliders) {
						if (other.isTrigger || bodies[other] == body)
							continue;
						float depth = Depth(own, other, out Vector2 push);
						if (depth > 0f) {
							KeepOut(body, bodies[other], push, depth);
							pressed.Add(Pair(own, other));
						}
					}
				}
			}
			List<(Collider2D, Collider2D, bool)> entered = new List<(Collider2D, Collider2D, bool)>();
			Dictionary<(Collider2D, Collider2D), bool> now = new Dictionary<(Collider2D, Collider2D), bool>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					(Collider2D, Collider2D) pair = Pair(a, b);
					if (bodies[a] == bodies[b] || !pressed.Contains(pair) && Depth(a, b, out _) < -contactGap)
						continue;
					if (touching.TryGetValue(pair, out bool wasTrigger))
						now[pair] = wasTrigger;
					else {
						now[pair] = a.isTrigger || b.isTrigger;
						entered.Add((a, b, now[pair]));
					}
				}
			// Only trigger pairs get an exit message here, and no pair gets a stay message; Unity
			// also sends OnCollisionExit2D, OnCollisionStay2D and OnTriggerStay2D.
			foreach (KeyValuePair<(Collider2D, Collider2D), bool> pair in touching)
				if (pair.Value && !now.ContainsKey(pair.Key)) {
					Send(pair.Key.Item1, "OnTriggerExit2D", pair.Key.Item2);
					Send(pair.Key.Item2, "OnTriggerExit2D", pair.Key.Item1);
				}
			touching = now;
			foreach ((Collider2D a, Collider2D b, bool trigger) in entered) {
				if (trigger) {
					Send(a, "OnTriggerEnter2D", b);
					Send(b, "OnTriggerEnter2D", a);
				}
				else {
					Send(a, "OnCollisionEnter2D", new Collision2D { collider = b });
					Send(b, "OnCollisionEnter2D", new Collision2D { collider = a });
				}
			}
		}

		// Moves the body out along push. Against a solid without a moving body it loses its speed into
		// the surface, with friction; two moving bodies share the push and their speed along it.
		static void KeepOut (Rigidbody2D body, Rigidbody2D other, Vector2 push, float depth) {
			Vector2 normal = push * (1f / depth);
			if (other != null && !other.isKinematic) {
				body.transform.position = body.transform.position + (Vector3)(push * 0.5f);
				other.transform.position = other.transform.position - (Vector3)(push * 0.5f);
				float closing = Dot(body.velocity - other.velocity, normal);
				if (closing < 0f) {
					body.velocity = body.velocity - normal * (closing / 2f);
					other.velocity = other.velocity + normal * (closing / 2f);
				}
				return;
			}
			body.transform.position = body.transform.position + (Vector3)push;
			float into = Dot(body.velocity, normal);
			if (into >= 0f)
				return;
			Vector2 slide = body.velocity - normal * into;
			float speed = Length(slide);
			float kept = Math.Max(0f, speed + friction * into);
			body.velocity = speed > 0f ? slide * (kept / speed) : slide;
		}

		static (Collider2D, Collider2D) Pair (Collider2D a, Collider2D b) {
			return a.id < b.id ? (a, b) : (b, a);
		}

		static Rigidbody2D BodyOf (Transform t) {
			for (; t != null; t = t.parent) {
				Rigidbody2D body = t.GetComponent<Rigidbody2D>();
				if (body != null)
					return body;
			}
			return null;
		}

		static void Send (Collider2D to, string method, object argument) {
			if (to.destroyed)
				return;
			foreach (MonoBehaviour b in to.GetComponents<MonoBehaviour>())
				b.Call(method, argument);
		}

		// How far a goes into b (below zero: how far apart), and the push that moves a out of b.
		static float Depth (Collider2D a, Collider2D b, out Vector2 push) {
			if (a is CircleCollider2D ca && b is CircleCollider2D cb) {
				Vector2 d = ca.Center - cb.Center;
				float length = Length(d);
				Vector2 normal = length > 0f ? d * (1f / length) : new Vector2(0f, 1f);
				float depth = ca.radius + cb.radius - length;
				push = normal * depth;
				return depth;
			}
			if (a is CircleCollider2D circle)
				return CircleInBox(circle, (BoxCollider2D)b, out push);
			if (b is CircleCollider2D other) {
				float depth = CircleInBox(other, (BoxCollider2D)a, out push);
				push = -push;
				return depth;
			}
			return Boxes(a.Center, Half((BoxCollider2D)a), b.Center, Half((BoxCollider2D)b), out push);
		}

		static float CircleInBox (CircleCollider2D circle, BoxCollider2D box, out Vector2 push) {
			Vector2 c = circle.Center, nearest = Nearest(box, c);
			if (nearest == c)
				return Boxes(c, new Vector2(circle.radius, circle.radius), box.Center, Half(box), out push);
			Vector2 d = c - nearest;
			float length = Length(d);
			float depth = circle.radius - length;
			push = d * (depth / length);
			return depth;
		}

		static float Boxes (Vector2 ca, Vector2 ha, Vector2 cb, Vector2 hb, out Vector2 push) {
			Vector2 d = ca - cb;
			float dx = ha.x + hb.x - Math.Abs(d.x), dy = ha.y + hb.y - Math.Abs(d.y);
			if (dx < dy) {
				push = new Vector2(d.x < 0f ? -dx : dx, 0f);
				return dx;
			}
			push = new Vector2(0f, d.y < 0f ? -dy : dy);
			return dy;
		}

		static float Distance (Collider2D c, Vector2 point) {
			if (c is CircleCollider2D circle)
				return Math.Max(0f, Length(point - circle.Center) - circle.radius);
			return Length(point - Nearest((BoxCollider2D)c, point));
		}

		static Vector2 Nearest (BoxCollider2D box, Vector2 point) {
			Vector2 c = box.Center, h = Half(box);
			return new Vector2(Mathf.Clamp(point.x, c.x - h.x, c.x + h.x), Mathf.Clamp(point.y, c.y - h.y, c.y + h.y));
		}

		static Vector2 Half (BoxCollider2D box) {
			return box.size * 0.5f;
		}

		static float Dot (Vector2 a, Vector2 b) {
			return a.x * b.x + a.y * b.y;
		}

		static float Length (Vector2 v) {
			return (float)Math.Sqrt(v.x * v.x + v.y * v.y);
		}
	}
}
