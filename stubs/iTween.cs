// Stand-in for the iTween plug-in: ScaleTo and MoveBy, which Fade.Start calls. Each adds a tween
// that brings the target's scale or position there over the given seconds, then removes itself.
using UnityEngine;

public class iTween : MonoBehaviour
{
	bool scale;
	Vector3 from, to;
	float time, elapsed;

	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		Add(target, true, target.transform.localScale, scale, time);
	}

	public static void MoveBy(GameObject target, Vector3 amount, float time)
	{
		Add(target, false, target.transform.position, target.transform.position + amount, time);
	}

	static void Add(GameObject target, bool scale, Vector3 from, Vector3 to, float time)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.scale = scale;
		tween.from = from;
		tween.to = to;
		tween.time = time;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		Vector3 now = Vector3.Lerp(from, to, elapsed / time);
		if (scale)
			transform.localScale = now;
		else
			transform.position = now;
		if (elapsed >= time)
			Destroy(this);
	}
}
