/*
 * Reorders lists deterministically from a seed by randomizing, rotating, flipping or sorting on
 * labels. Masked positions stay fixed while the other elements are reordered around them. The
 * private Shuffle handles a flat list. The public Shuffle handles a list of group headers,
 * standalone items and questions: it reorders the headers and the questions separately, rebuilds
 * each group under its header, and finally puts masked questions back at their original slots
 * within the group.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Threading;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
	// This class provides methods that can be used to control order of elements of collection
	// 
	// The seed allows for random functions to return denominated values
	public class Shuffler
	{
		/// <summary>
		/// Labels are object[] pairs of {text, position}, and this comparer orders them by the text
		/// using the current culture's string comparison.
		/// </summary>
		class AlphabeticComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				return ((string) ((object[]) x)[0]).ToString(Thread.CurrentThread.CurrentCulture).CompareTo(((string) ((object[]) y)[0]).ToString(Thread.CurrentThread.CurrentCulture));
			}
		}

		/// <summary>
		/// Every ordering depends only on this value, so the same seed and the same input reproduce
		/// the same order.
		/// </summary>
		internal int seed;
		private enum Order { Randomize=0, Rotate=1, Alphabetic=2, Flip=3 }
		private static AlphabeticComparer alphabeticComparer = new AlphabeticComparer();
		
		public Shuffler(int seed)
		{
			this.seed = seed;
		}

		public virtual ArrayList Randomize(ArrayList a) 
		{
			return this.Randomize(a, null);
		}
		
		public virtual ArrayList Randomize(ArrayList a, ArrayList mask) 
		{ 
			return Shuffle(a, mask,null, Order.Randomize);
		}

		public virtual ArrayList Rotate(ArrayList a) 
		{
			return this.Rotate(a, null);
		}
		
		public virtual ArrayList Rotate(ArrayList a, ArrayList mask) 
		{ 
			return Shuffle(a, mask,null, Order.Rotate);
		}

		public virtual ArrayList Flip(ArrayList a) 
		{
			return this.Flip(a, null);
		}
		
		public virtual ArrayList Flip(ArrayList a, ArrayList mask) 
		{ 
			return Shuffle(a, mask, null, Order.Flip);
		}
		
		public virtual ArrayList SortAlphabetically(ArrayList a, ArrayList mask, ArrayList labels) 
		{
			return Shuffle(a, mask, labels, Order.Alphabetic);
		}
		
		private ArrayList Shuffle(ArrayList a, ArrayList mask, ArrayList labels, Order order)
		{
			ArrayList tmplabels = new ArrayList();
			ArrayList tmplist=new ArrayList();
			
			// The mask lists indices to keep in place and must be ascending, because t only moves
			// forward through it.
			if(mask != null && mask.Count > 0) 
			{        
				//remove mask elements from arraylist a - original code doesn't use labels, but we need to track that
				int newmaskpos = 0;
				int t=0;
				for(int k=0; k<a.Count; k++) 
				{
					if (t < mask.Count && k == (int)mask[t]) 
					{
						t++;
					}
					else 
					{
						tmplist.Add(a[k]);
						//get that labels at indexes != to those in the mask. these are the only ones that we'll shuffle... others go back in place
						if(order == Order.Alphabetic)
						{
							((object[])labels[k])[1] = newmaskpos;
							tmplabels.Add(labels[k]);
							newmaskpos++;
						}
					}
				}      
			} 
			else 
			{              //no scale masking, randomize the whole list
				
				tmplist = (ArrayList) a.Clone();
				if(order == Order.Alphabetic)
				{
					// Without a mask, each label's position slot must already hold its item's
					// index in a.
					tmplabels = (ArrayList)labels.Clone();
				}
			}

			if (order == Order.Randomize) 
			{
				Random r=new Random(seed);
				for (int i=tmplist.Count; i>=1; i--) 
				{
					// This is a Fisher-Yates-style swap of each slot with a seeded pick from
					// 0..i-1.
					int j = r.Next() % i;
					object temp = tmplist[i-1];
					tmplist[i-1]=tmplist[j];
					tmplist[j]=temp;
				}
			} 
			else if (order == Order.Rotate) 
			{
				int size = tmplist.Count;
				var tmplist2=new ArrayList();
				for (int j=0; j<size; j++) 
				{
					// Element j takes the item seed places ahead; for example, [a,b,c,d] with seed
					// 1 becomes [b,c,d,a]. An empty list skips the loop, so there is no modulo by
					// zero.
					tmplist2.Add(tmplist[(j + seed) % size]);
				}
				tmplist = tmplist2;
			} 
			else if (order == Order.Flip) 
			{
				// The list is reversed only when seed % 2 equals 1.
				if (seed % 2 == 1) 
				{
					int size = tmplist.Count;
					var tmplist2=new ArrayList();							
					for (int j=size-1; j>=0; j--) 
					{
						tmplist2.Add(tmplist[j]);
					}
					tmplist = tmplist2;
				}
			} 
			else if(order == Order.Alphabetic) 						
			{
				var tmplabels_sorted = (ArrayList) tmplabels.Clone();
				tmplabels_sorted.Sort(alphabeticComparer);
				//sorted
				var newtmplist=new ArrayList();
				for (int j=0;j<tmplist.Count;j++) 
				{
					// The stored position of each sorted label selects the matching item, so items
					// follow the order of their labels.
					int categorynum = (int)((object[])tmplabels_sorted[j])[1];                
					newtmplist.Add(tmplist[categorynum]);
				}
				tmplist=newtmplist;
			}
			//add back in masked elements
			if(mask != null)
			{      
				// Ascending mask indices are reinserted in turn so each lands at its original
				// index; for example, [A,B,C,D] with mask [1] and rotate seed 1 gives [C,D,A] and
				// then [C,B,D,A].
				for (int k=0;k<mask.Count;k++) 
				{ 
					int maskindex=(int)mask[k];                        
					if (maskindex>tmplist.Count) 
					{                          
						tmplist.Add(a[maskindex]);
					} 
					else 
					{                          
						tmplist.Insert(maskindex,a[maskindex]);
					}        
				} 
			}
			return tmplist;
		}

		public ArrayList Shuffle(ArrayList a, ArrayList mask, ArrayList languageObjectsHeader, ArrayList languageObjects, TraverseOrderType headerOrder, TraverseOrderType itemOrder) 
		{ 

			ArrayList g = new ArrayList();
			ArrayList defInd = new ArrayList();
			
			var hash = new Hashtable(); 
			ArrayList groupMembers = new ArrayList();
			DirEnt current = null;
			Hashtable maskedItems = new Hashtable();
			ArrayList maskedItemIndex = new ArrayList();
			bool isSaveMasked;
			int count = 0;
			// With item order Rotate, questions are rotated within their own group and kept there;
			// otherwise all questions are pooled and reordered together.
			bool defIncludeToEnd = itemOrder == TraverseOrderType.Rotate;

			isSaveMasked = false;
			foreach(DirEnt item in a)
			{
				if(item.IsGroupHeader)
				{
					isSaveMasked = false;
					count = 0;
					g.Add(item);
					if(current != null)
					{
						if(defIncludeToEnd)
						{
							groupMembers = Shuffle(groupMembers, null, null, Order.Rotate);
						}

						// maskID values must be unique, because Hashtable.Add throws on
						// duplicates. Clone is needed because groupMembers is cleared and reused
						// for the next group.
						hash.Add(current.maskID, groupMembers.Clone());
						groupMembers.Clear();
					}
					current = item;
				}
				else if(item.IsStandaloneItem)
				{
					isSaveMasked = false;
					count = 0;

					// Records the item's index in g so that shuffling the headers leaves masked
					// standalone items in place; mask must not be null.
					if(mask.Contains(item.Index))
					{
						maskedItemIndex.Add(g.Count);
					}
					g.Add(item);

					hash.Add(item.maskID, null);
				}
				else //question
				{
					count++;
					if(mask.Contains(item.Index))
					{
						if(!isSaveMasked)
						{
							maskedItems.Add(current.maskID, new Hashtable());
							isSaveMasked = true;
						}
						((Hashtable)maskedItems[current.maskID]).Add(count, item);

						defInd.Add(item);
					}
					else
					{
						if(defIncludeToEnd)
						{
							groupMembers.Add(item);
						}
						else
						{
							defInd.Add(item);
							// In the pooled mode the group records only maskIDs, and after defInd
							// is reordered the group's items are picked out of it by membership.
							groupMembers.Add(item.maskID);
						}
					}
				}
			}
			if(current != null)
			{
				if(defIncludeToEnd)
				{
					groupMembers = Shuffle(groupMembers, null, null, Order.Rotate);
				}
				hash.Add(current.maskID, groupMembers.Clone());
				groupMembers.Clear();
			}  
			if(headerOrder != TraverseOrderType.NonShuffled)
			{
				// Headers are labelled by languageObjectsHeader for alphabetic order, and masked
				// standalone items keep their indices.
				g = Shuffle(g, maskedItemIndex, languageObjectsHeader, ConvertOrderType(headerOrder));
			}

			// Rotate needs no pooled step because each group was already rotated as it was
			// collected.
			switch(itemOrder)
			{
				case TraverseOrderType.NonShuffled:
				case TraverseOrderType.Rotate:
					break;
				default:
					defInd = Shuffle(defInd, null, languageObjects, ConvertOrderType(itemOrder));
					break;
			}

			var result = new ArrayList();
			  
			// maskIds runs parallel to result and is built only when masked questions exist,
			// because it is used only to find header positions for reinsertion.
			bool needNeighbourMaskId = maskedItems.Keys.Count > 0; 
			ArrayList maskIds = new ArrayList();

			if(itemOrder != TraverseOrderType.Rotate)
			{
				foreach(DirEnt directive in g)
				{
					result.Add(directive);
					if(needNeighbourMaskId) maskIds.Add(directive.maskID); // mask id

					ArrayList memberMaskIds = (ArrayList)hash[directive.maskID];
					if(memberMaskIds != null)
					{
						int count2 = 0;
						// Masked questions are also in defInd, but they are not in memberMaskIds,
						// so they are emitted only during reinsertion.
						foreach(DirEnt item2 in defInd)
						{
							if (memberMaskIds.Contains(item2.maskID))
							{
								count2++;
								result.Add(item2);
								if(needNeighbourMaskId) maskIds.Add(item2.maskID); // mask id
							}     
							// Stops scanning once every member of the group has been placed.
							if (count2 >= memberMaskIds.Count) break;
						}
					}
				}
			}
			else
			{
				foreach (DirEnt directive in g)
				{
					result.Add(directive);

					if(needNeighbourMaskId) 
						maskIds.Add(directive.maskID); // mask id
					
					ArrayList members = (ArrayList)hash[directive.maskID];
					if(members != null)
					{
						result.AddRange(members);

						if(needNeighbourMaskId)
							foreach(DirEnt itemE in members)
							{
								maskIds.Add(itemE.maskID);
							}
					} 
				}
			}
			
			if(needNeighbourMaskId)
			{
				foreach(object key in maskedItems.Keys)
				{
					Hashtable hs = maskedItems[key] as Hashtable;

					// n is the header's index in result; it is looked up again for each group
					// because earlier insertions shift it.
					int n = maskIds.IndexOf(key);
					ArrayList idxs = new ArrayList();

					foreach(object index in hs.Keys)
					{
						idxs.Add(Int32.Parse(index.ToString(), NumberFormatInfo.InvariantInfo));
					}

					// Ascending order makes each insert at n+index land at the question's original
					// slot; for example, positions 1 and 3 under a header at 4 go to 5 and then 7.
					idxs.Sort();
					foreach(int index in idxs)
					{
						int n2 = n + index;

						DirEnt item = hs[index] as DirEnt;

						result.Insert(n2, item);
						// maskIds is updated along with result, so IndexOf stays correct in
						// whatever order the Hashtable yields its keys.
						maskIds.Insert(n2, item.maskID);
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Any other value, including NonShuffled, maps to Alphabetic; the public Shuffle checks
		/// for NonShuffled before it calls this.
		/// </summary>
		private Order ConvertOrderType(TraverseOrderType type) 
		{
			switch (type) 
			{
				case TraverseOrderType.AlphaNumeric: return Order.Alphabetic; 
				case TraverseOrderType.Flip:         return Order.Flip;        
				case TraverseOrderType.Randomized:   return Order.Randomize;   
				case TraverseOrderType.Rotate:       return Order.Rotate;      
				default:                             return Order.Alphabetic;  
			}
		}
	}
}
