/*
 * Base for pooled objects: it remembers the pool that issued it and returns itself there on
 * backPool, doing nothing if no pool is set.
 */
using UnityEngine;

public class InstancePoolChild : PrefInit
{

		private InstancePool pool;

		public void setPoolInstance (InstancePool instancePool)
		{
				this.pool = instancePool;
		}

		public void backPool ()
		{
				if (pool != null) {
						pool.backToPool (this); 
				}
		}
}
