/*
 * Moves an animated character along a chain of waypoint objects. Awake starts an animation chosen
 * by animType. For types 0 and 3, Update turns the character toward curNode and walks until it is
 * within 2 units. It then follows that node's Waypoint link to the next node. FindStartNode
 * returns the nearest object tagged Node, which a caller can assign to curNode.
 */
using UnityEngine;

public class AI : MonoBehaviour
{
	public bool forward;

	public float speed;

	public float damping;

	public GameObject curNode;

	private GameObject preNode;

	private GameObject newNode;

	public int animType;

	private Animator animator;

	private void Awake()
	{
		// Types 1 and 2 play idle animations and never move; type 3 gets no animation here but
		// still walks in Update.
		if (this.animType == 0)
		{
			this.animator = base.GetComponent<Animator>();
			this.animator.Play("FemaleWalk");
		}
		else if (this.animType == 1)
		{
			this.animator = base.GetComponent<Animator>();
			this.animator.Play("NPcLookingAround");
		}
		else if (this.animType == 2)
		{
			this.animator = base.GetComponent<Animator>();
			this.animator.Play("NPcTyping");
		}
	}

	public void Update()
	{
		if (this.animType == 0 || this.animType == 3)
		{
			if (this.curNode != null)
			{
				// The target is 0.6 units below the node's position, so the character aims at a
				// point under the node itself.
				Quaternion targetRotation = Quaternion.LookRotation(this.curNode.transform.position - new Vector3(0f, 0.6f, 0f) - base.transform.position);
				base.transform.rotation = Quaternion.Slerp(base.transform.rotation, targetRotation, Time.deltaTime * this.damping);
				// Within 2 units the node counts as reached; with forward set, each step goes
				// along local back instead of local forward.
				if (Vector3.Distance(this.curNode.transform.position - new Vector3(0f, 0.6f, 0f), base.transform.position) > 2f)
				{
					if (!this.forward)
					{
						base.transform.Translate(Vector3.forward * this.speed * Time.deltaTime);
					}
					else
					{
						base.transform.Translate(Vector3.back * this.speed * Time.deltaTime);
					}
				}
				else
				{
					// If a node's possibleNodes is null, the walk ends, because Update skips all
					// movement once curNode is null.
					this.curNode = this.FindNewNode();
					this.newNode = null;
				}
			}
		}
	}

	public GameObject FindNewNode()
	{
		this.newNode = this.curNode.GetComponent<Waypoint>().possibleNodes;
		this.preNode = this.curNode;
		return this.newNode;
	}

	public GameObject FindStartNode()
	{
		GameObject result = base.gameObject;
		float closest = float.PositiveInfinity;
		Vector3 position = base.transform.position;
		// Squared distances sort in the same order as distances; if no object is tagged Node, the
		// method returns this object itself.
		foreach (GameObject node in GameObject.FindGameObjectsWithTag("Node"))
		{
			float sqrDistance = (node.transform.position - position).sqrMagnitude;
			if (sqrDistance < closest)
			{
				result = node;
				closest = sqrDistance;
			}
		}
		return result;
	}
}
