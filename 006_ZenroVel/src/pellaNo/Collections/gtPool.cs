using System;

namespace pellaNo.Collections
{
	/// <summary>
	/// Object pool requires POD objects 
	/// Constructor must give initial pool size
	/// Pool array grows dynamically on each allocation
	/// </summary>
	public class gtPool<T> where T : class, new()
	{
		/// <summary>
		/// Pool node; next/prev link it into either the dead (free) list or the alive list, never
		/// both.
		/// </summary>
		public class gtPoolUnit
		{
			public T value;
			public gtPoolUnit next;
			public gtPoolUnit prev;
			public bool isValid;

			public gtPoolUnit() {
				value = new T();
			}
		}

		private gtPoolUnit deadPool;
		private gtPoolUnit alivePool;
		private gtPoolUnit endUnit; //last alive
		/// <summary>
		/// All nodes are allocated up front; the pool never grows past this size.
		/// </summary>
		private gtPoolUnit[] units;
		private int count = 0;

		//Constructor			
		public gtPool(int size) {
			units = new gtPoolUnit[size];
			Populate();
			// Populate links units[i].next to units[i + 1], so the dead list starts at index 0 and
			// runs in array order. A size of zero throws here on units[0].
			deadPool = units[0];
			alivePool = null;
			endUnit = null;
			count = 0;
		}

		public int Count {
			get { return count; }
		}

		public int Size {
			get { return (units != null) ? units.Length : 0; }
		}

		public void Destroy() {
			deadPool = null;
			units = null;
		}

		public bool CanReserve() {
			return (this.deadPool != null);
		}

		public T Reserve() {
			if (this.deadPool == null) {
				// Reserving from an exhausted pool throws; call CanReserve first to avoid it.
				throw new OutOfMemoryException();
			}

			//Grab the first dead object
			gtPoolUnit unit = this.deadPool;
			this.deadPool = this.deadPool.next;
			//Add it to the front of the alive pool
			unit.prev = null;
			// New units go on the front of the alive list, so endUnit stays the oldest reserved
			// unit.
			unit.next = this.alivePool;
			if (this.alivePool != null) {
				this.alivePool.prev = unit;
			}
			//if its the only item, its last item
			this.alivePool = unit;
			if (this.endUnit == null) {
				this.endUnit = unit;
			}
			//inc the count
			count++;
			//Set it to valid for puts
			unit.isValid = true;
			return unit.value;
		}

		public T Reserve(out T val) {
			return (val = Reserve());
		}

		public delegate bool gtPoolIterationCb(T pItem, object pUserData);

		public void ReleaseAll(gtPoolIterationCb cleanupCb, object userData) {
			gtPoolUnit unit = this.alivePool;
			while (unit != null) {
				// next is saved before relinking, because unit.next is repointed to the dead list
				// below.
				gtPoolUnit next = unit.next;
				if (cleanupCb != null) {
					cleanupCb(unit.value, userData);
				}
				//Add it to dead pool
				unit.next = this.deadPool;
				this.deadPool = unit;
				unit.isValid = false;
				unit = next;
			}
			this.alivePool = null;
			this.endUnit = null;
			count = 0;
		}

		public void ReleaseAll() {
			ReleaseAll(null, null);
		}

		public void Release(T value) {
			Release(null, value);
		}

		public void Release(gtPoolIterationCb cleanupCb, T value) {
			// Lookup compares references and walks the alive list, so releasing is O(count).
			gtPoolUnit unit = GetPoolUnitFromValue(value);
			if (unit == null) {
				return; //Object not in this pool
			}
			if (cleanupCb != null) {
				cleanupCb(unit.value, null);
			}
			//Removing from "alive" pool
			//Adjust tail as necessary
			if (unit == this.endUnit) {
				// When the tail is released the tail moves back by one; with one alive unit it
				// becomes null.
				this.endUnit = this.endUnit.prev;
			}
			//Get the next and prev
			gtPoolUnit prev = unit.prev;
			gtPoolUnit next = unit.next;
			if (prev != null) {
				prev.next = next;
				if (next != null) {
					next.prev = prev;
				}
			}
			else { //if null, this is the alive head
				this.alivePool = next;
				if (next != null) {
					next.prev = null;
				}
			}
			//Move to the dead
			unit.isValid = false;
			unit.next = this.deadPool;
			this.deadPool = unit;
			//Adjust the count
			count--;
		}

		public T GetEnd() {
			return (this.endUnit != null) ? this.endUnit.value : default(T);
		}

		public gtPoolIterator<T> GetIterator() {
			return new gtPoolIterator<T>(this);
		}

		public bool IterationHasNext(T last) {
			//If no last, return true if alive is not empty
			if (last == null) {
				return (this.alivePool != null);
			}
			//Get the pool unit for last
			//Get the next, if applicable
			gtPoolUnit unit = GetPoolUnitFromValue(last);
			// The value must be alive in this pool; otherwise unit is null and this throws.
			return ((unit.next == null) ? false : true);
		}

		public T IterationNext(T last) {
			//If no last, return first item
			if (last == null) {
				//Return null if no valid items
				return (this.alivePool != null) ? this.alivePool.value : (default(T));
			}
			//Get the pool unit for last
			//Get the next, if applicable
			gtPoolUnit unit = GetPoolUnitFromValue(last);
			return (unit.next != null) ? unit.next.value : (default(T));
		}

		public T IterationPrevious(T last) {
			//If no last, return first item
			if (last == null) {
				//Return null if no valid items
				return (this.alivePool != null) ? this.alivePool.value : (default(T));
			}
			//Get the pool unit for last
			//Get the previous, if applicable
			gtPoolUnit unit = GetPoolUnitFromValue(last);

			// A value that is not alive gives a null unit and throws here.
			return (unit.prev != null) ? unit.prev.value : (default(T));
		}

		public T GetRandom() {
			if (this.alivePool == null) {
				return default(T);
			}
			gtPoolUnit unit = this.alivePool;
			// The Random_NextInt bounds are given as 0..count-1; the walk below moves that many
			// steps from the head.
			int rng = gtHelpers.Random_NextInt(0, count - 1);
			for (int i = 0; i < rng; i++) {
				unit = unit.next;
				if (unit == null) {
					return default(T); //Null ret
				}
			}
			return unit.value;
		}
		#region PRIVATE_METHODS
		private gtPoolUnit GetPoolUnitFromValue(T value) {
			if (this.alivePool != null) {
				gtPoolUnit unit = this.alivePool;
				// The walk is capped at count steps as well as stopping at the end of the list.
				for (int i = 0; i < count; i++) {
					if (unit.value == value) {
						return unit;
					}
					unit = unit.next;
					if (unit == null) {
						break;
					}
				}
			}
			return null;
		}

		private void Populate() {
			// Filled from the back so each node can link to the one already built after it.
			for (int i = units.Length - 1; i >= 0; i--) {
				units[i] = new gtPoolUnit();
				if (i < units.Length - 1) { //if less than max, link up next
					units[i].next = units[i + 1];
				}
				else {
					units[i].next = null; //Last element, set to null
				}
			}
		}
		#endregion
	}

	/// <summary>
	/// The cursor is the current value; it starts at null, so the first Next returns the head of
	/// the alive list.
	/// </summary>
	public class gtPoolIterator<T> where T : class, new()
	{
		public gtPoolIterator(gtPool<T> parent) {
			this.parent = parent;
		}

		public bool HasNext() {
			return this.parent.IterationHasNext(currentValue);
		}

		public T Next() {
			this.currentValue = this.parent.IterationNext(this.currentValue);
			return this.currentValue;
		}

		public T Prev() {
			this.currentValue = this.parent.IterationPrevious(this.currentValue);
			return this.currentValue;
		}

		public static gtPoolIterator<T> operator ++(gtPoolIterator<T> iter) {
			iter.currentValue = iter.parent.IterationNext(iter.currentValue);
			return iter;
		}

		public static gtPoolIterator<T> operator --(gtPoolIterator<T> iter) {
			iter.currentValue = iter.parent.IterationPrevious(iter.currentValue);
			return iter;
		}

		private gtPool<T> parent;
		private T currentValue;
	}
}
