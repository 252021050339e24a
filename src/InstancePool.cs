/*
 * Recycles instances of one prefab component. getInstance hands out a queued instance or clones
 * the prefab, backToPool detaches a returned instance and queues it, and clearCellPool destroys
 * everything still queued. Each instance handed out is told its pool, so it can return itself
 * through InstancePoolChild.backPool.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class InstancePool : MonoBehaviour
{

	[SerializeField]
	private InstancePoolChild poolChild;

	private Queue<InstancePoolChild> cellPool = new Queue<InstancePoolChild> ();


		public InstancePoolChild getInstance ()
		{
		
				InstancePoolChild cell = null;
		
				if (cellPool.Count > 0) {
			
						cell = cellPool.Dequeue ();
				
						// A queued entry may have been destroyed while it waited; Unity's null
						// check then fails and the call falls through to a fresh clone.
						if (cell != null) {
				
								cell.setPoolInstance (this);
								return cell;
				
						}
			
				}
		
				cell = (InstancePoolChild)GameObject.Instantiate (poolChild);
				cell.setPoolInstance (this);
		
				return cell;
		
		}

		public void backToPool (InstancePoolChild cell)
		{
		
		
				if (cell != null) {
						// Unparenting takes a pooled instance out of the hierarchy it was shown
						// in.
						cell.transform.SetParent (null);
						cellPool.Enqueue (cell);
			
				}
		}

		public void clearCellPool ()
		{
				if (cellPool.Count > 0) {
			
						InstancePoolChild cell = null;
						while (cellPool.Count > 0) {
				
								cell = cellPool.Dequeue ();
				
								if (cell != null) {
					
										cell.setPoolInstance (null);				

										GameObject.Destroy (cell.gameObject);
										
										cell = null;
									
				
								}
				
						}

			
				}
		
		}
	
}
