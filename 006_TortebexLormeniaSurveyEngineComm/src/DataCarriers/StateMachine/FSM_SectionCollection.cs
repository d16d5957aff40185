using System.Collections.Generic;
using System.Collections;
using System.Linq;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
	[System.Serializable]
	public class FSM_SectionCollection : CollectionBase
	{
		/// <summary>
		/// Not serialized, so a deserialized collection starts with no index and rebuilds it on
		/// first use.
		/// </summary>
		[System.NonSerialized]
		private bool isSectionNamesComputed;

		[System.NonSerialized]
        private Dictionary<string, FSM_Section> nameSectionDictionary;

		public FSM_SectionCollection() {}

		public FSM_Section this[int idx]
		{
			get
			{
				AddSectionsToDictionary();
				return (FSM_Section)InnerList[idx];
			}

			set
			{
				isSectionNamesComputed = false;
				InnerList[idx] = value;
			}
		}

		public void Add(FSM_Section c)
		{
			isSectionNamesComputed = false;
			InnerList.Add(c);
		}

		/// <summary>
		/// Double-checked locking; the flag is read again inside the lock so two threads do not
		/// both rebuild the index.
		/// </summary>
		private void AddSectionsToDictionary()
		{
			if (!isSectionNamesComputed)
			{
				lock (this)
				{
					if (!isSectionNamesComputed)
					{
						if (nameSectionDictionary == null)
						{
                            nameSectionDictionary = new Dictionary<string, FSM_Section>(System.StringComparer.OrdinalIgnoreCase);
						}

						nameSectionDictionary.Clear();

						foreach (FSM_Section section in InnerList)
						{
							// Unnamed sections are left out of the index. With duplicate names
							// that differ only in case, the last section wins.
							if (!string.IsNullOrEmpty(section.Name))
							{
								nameSectionDictionary[section.Name] = section;
							}
						}

						isSectionNamesComputed = true;
					}
				}
			}
		}

		/// <summary>
		/// Builds the index only as a side effect; the search itself is by position.
		/// </summary>
		public int IndexOf(FSM_Section c)
		{
			AddSectionsToDictionary();
			return InnerList.IndexOf(c);
		}

		/// <summary>
		/// Gets FSM_Section from a section name. 
		/// The section name is case insensitive

		/// for example: Page_1, page_1, pAGe_1 all refere to the same section and match
		/// <exception cref="ArgumentNullException">Name is null.</exception>
		/// </summary>
		public FSM_Section this[string name]
		{
			get
			{
				AddSectionsToDictionary();
				// Throws KeyNotFoundException when no section has this name.
				return nameSectionDictionary[name];
			}
		}

		/// <summary>
		/// Section name is case insensitive
		/// Example: Page_1, page_1, pAGe_1 all match page_1
		/// <exception cref="ArgumentNullException"><paramref name="name"/> is null.</exception>
		/// </summary>
		public bool Contains(string name)
		{
			AddSectionsToDictionary();
			return nameSectionDictionary.ContainsKey(name);
		}
	}
}
