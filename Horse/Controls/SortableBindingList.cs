/*
 * Adds sorting to BindingList-bound grids. When a grid asks to sort, ApplySortCore picks a
 * property descriptor and takes a PropertyComparer from a per-list cache keyed by property type.
 * It points that comparer at the property and direction, sorts the underlying List<T> in place,
 * records the sort state and raises a Reset so bound controls reload every row. For some display
 * properties the sort reads a companion property instead. The scratching variant lifts out horses
 * whose Scratching is above zero before sorting and appends them afterwards, so they stay last
 * whatever the column or direction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using HorseRacing.BusinessEntities;

namespace Horse.Controls
{ 
    /// <summary>
    /// Compares two items by reading one property from each through a PropertyDescriptor and
    /// passing both values to Comparer&lt;PropertyType&gt;.Default, with the sign flipped for
    /// descending order.
    /// </summary>
    public class PropertyComparer<T> : IComparer<T>
    {
        private readonly IComparer comparer;
        private PropertyDescriptor propertyDescriptor;
        private int reverse;

        public PropertyComparer(PropertyDescriptor property, ListSortDirection direction)
        {            
            propertyDescriptor = property;
            var comparerForPropertyType = typeof(Comparer<>)
                  .MakeGenericType(property.PropertyType);
            // Comparer<>.Default is fetched by reflection because the property type is known only
            // at run time. The non-generic IComparer view accepts the boxed values that GetValue
            // returns. The comparer stays tied to this type, and the caches below only swap in
            // descriptors of the same type.
            comparer = (IComparer)comparerForPropertyType.InvokeMember("Default",
                BindingFlags.GetProperty | BindingFlags.Static | BindingFlags.Public,
                null, null, null);            
            SetListSortDirection(direction);
        } 

        #region IComparer<T> Members 

        public int Compare(T x, T y)
        {
            // reverse is 1 or -1. Sorting descending, values 3 and 5 get a negative result from
            // the default comparer, which becomes positive after the flip, so 5 comes first.
            return reverse * comparer.Compare(propertyDescriptor.GetValue(x),
                propertyDescriptor.GetValue(y));
        }

        #endregion  
 
        private void SetPropertyDescriptor(PropertyDescriptor descriptor)
        {
            propertyDescriptor = descriptor;
        } 
        
        private void SetListSortDirection(ListSortDirection direction)
        {
            reverse = direction == ListSortDirection.Ascending ? 1 : -1;
        }

        /// <summary>
        /// Re-aims a cached comparer before each sort. Without this call, a comparer reused from an
        /// earlier sort would still read the earlier property and direction.
        /// </summary>
        public void SetPropertyAndDirection(PropertyDescriptor descriptor, ListSortDirection direction)
        {            
            SetPropertyDescriptor(descriptor);
            SetListSortDirection(direction);            
        }
    }     

    /// <summary>
    /// Sorts like its base, but keeps scratched runners (Scratching above zero) at the end, in the
    /// order they had before the sort. It also maps more display properties to companion sort
    /// properties.
    /// </summary>
    [Serializable]
    public class ScratchingSortableBindingList<T> : SortableBindingList<T>
        where T : HorseRacing.BusinessEntities.Horse.RaceHorseStatistics
    {
        protected override void ApplySortCore(PropertyDescriptor property, ListSortDirection direction)
        {                            
            // The cast holds because every base constructor wraps a List<T>. Sorting this list
            // directly reorders the bound items without raising per-item change events.
            List<T> itemsList = (List<T>)this.Items;                    
            List<T> scratchedHorses = new List<T>();     

            // Scratched horses are collected front to back, so they keep their current relative
            // order when they are appended later.
            foreach (T horse in itemsList)
            {
                if (horse.Scratching > 0)
                {
                    scratchedHorses.Add(horse);
                }
            }

            // Removal runs from the end so that RemoveAt does not shift entries not yet visited.
            // Going forward over [scratched A, scratched B, C], removing A would move B into index
            // 0 and skip it.
            for (int i = this.Count -1; i >= 0; i--)
            {
                if(itemsList[i].Scratching > 0)
                {
                    itemsList.RemoveAt(i);
                }
            }
            
            Type propertyType = property.PropertyType;                                                                      


            // Each of these names sorts by a companion property found on T instead of the bound
            // one, while the bound descriptor is still what gets recorded as the sort property.
            if (property.Name == "Earnings" || property.Name == "CPrice" || property.Name == "TDisplay" ||
                property.Name == "L3ODDSDisplay" || property.Name == "L2ODDSDisplay" || property.Name == "LSODDSDisplay" ||
                property.Name == "PODDSDisplay" || property.Name == "MPDIV2Display" || property.Name == "BODDSDisplay" || 
                property.Name == "CISRatedPriceDisplay" || property.Name == "API" ||
                property.Name == "OPDisplay" || property.Name == "SPDisplay")
            {                
                // The properties are read from T, so an empty list or one of scratched runners only
                // sorts too. T must expose the mapped property name, or intProperty is null.
                PropertyDescriptorCollection horseProperties = TypeDescriptor.GetProperties(typeof(T)); 
                // The variable starts at EarningsInt, then exactly one of the checks below matches
                // and replaces it, because the condition above and the checks cover the same
                // thirteen names.
                PropertyDescriptor intProperty = horseProperties.Find("EarningsInt", false);

                if (property.Name == "Earnings") { intProperty = horseProperties.Find("EarningsInt", false); }
                if (property.Name == "CPrice") { intProperty = horseProperties.Find("CPriceInt", false); }
                if (property.Name == "TDisplay") { intProperty = horseProperties.Find("TInt", false); }
                if (property.Name == "L3ODDSDisplay") { intProperty = horseProperties.Find("L3ODDS", false); }
                if (property.Name == "L2ODDSDisplay") { intProperty = horseProperties.Find("L2ODDS", false); }
                if (property.Name == "LSODDSDisplay") { intProperty = horseProperties.Find("LSODDS", false); }
                if (property.Name == "PODDSDisplay") { intProperty = horseProperties.Find("PODDS", false); }
                if (property.Name == "BODDSDisplay") { intProperty = horseProperties.Find("BODDS", false); }
                if (property.Name == "MPDIV2Display") { intProperty = horseProperties.Find("MPDIV2", false); }
                if (property.Name == "CISRatedPriceDisplay") { intProperty = horseProperties.Find("CISRatedPrice", false); }
                if (property.Name == "OPDisplay") { intProperty = horseProperties.Find("OPValue", false); }
                if (property.Name == "SPDisplay") { intProperty = horseProperties.Find("SPValue", false); }
                if (property.Name == "API") { intProperty = horseProperties.Find("APISort", false); }

                PropertyComparer<T> intComparer;                

                // Comparers are cached by property type, so companion properties of the same type
                // share one instance, and the SetPropertyAndDirection call below re-aims it each
                // time.
                if (!comparers.TryGetValue(intProperty.PropertyType, out intComparer))
                {
                    intComparer = new PropertyComparer<T>(intProperty, direction);
                    comparers.Add(intProperty.PropertyType, intComparer);
                }

                intComparer.SetPropertyAndDirection(intProperty, direction);
                itemsList.Sort(intComparer);

                //scratched horses after sorting             
                itemsList.AddRange(scratchedHorses);

                // The bound descriptor is stored rather than the companion, so SortProperty
                // reports the column that was asked for.
                propertyDescriptor = property;
                listSortDirection = direction;
                isSorted = true;

                // A Reset with index -1 makes bound controls reread the whole list, since Sort
                // moved items without item-level notifications.
                OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
            }
            else
            {

                PropertyComparer<T> comparer;             

                // Uses the same cache as above: the first sort on a property of a new type creates
                // and stores the comparer, and later sorts reuse it.
                if (!comparers.TryGetValue(propertyType, out comparer))
                {
                    comparer = new PropertyComparer<T>(property, direction);
                    comparers.Add(propertyType, comparer);
                }              

                comparer.SetPropertyAndDirection(property, direction);
                itemsList.Sort(comparer);

                //scratched horses after sorting             
                itemsList.AddRange(scratchedHorses);

                propertyDescriptor = property;
                listSortDirection = direction;
                isSorted = true;

                OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
            }
        }  
    }

    /// <summary>
    /// BindingList with sorting and searching over a List&lt;T&gt;. The sort state is kept in
    /// protected fields so that subclasses such as the scratching list can set it.
    /// </summary>
    [Serializable]
    public class SortableBindingList<T> : BindingList<T>
    {         
        #region Members     

        protected readonly Dictionary<Type, PropertyComparer<T>> comparers;
        protected bool isSorted;
        protected ListSortDirection listSortDirection;
        /// <summary>
        /// Left out of serialization, so this descriptor is null after deserializing until the next
        /// sort.
        /// </summary>
        [NonSerialized]
        protected PropertyDescriptor propertyDescriptor;
        #endregion
        
        #region Constructors
    
        public SortableBindingList()
            : base(new List<T>())
        {
            comparers = new Dictionary<Type, PropertyComparer<T>>();            
        }                

        /// <summary>
        /// The sequence is copied into a new List&lt;T&gt;, so later changes to the source do not
        /// reach this list, and changes to this list do not reach the source.
        /// </summary>
        public SortableBindingList(IEnumerable<T> enumeration)
            : base(new List<T>(enumeration))
        {           
            comparers = new Dictionary<Type, PropertyComparer<T>>();                      
        }
        #endregion        
       
        #region BindingList<T> Member Overrides  

        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        protected override bool IsSortedCore
        {
            get { return isSorted; }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get { return propertyDescriptor; }
        }

        protected override ListSortDirection SortDirectionCore
        {
            get { return listSortDirection; }
        }      
        #endregion

        #region Find
        protected override bool SupportsSearchingCore
        {
            get { return true; }
        }
        #endregion

        #region Sort
        protected override void ApplySortCore(PropertyDescriptor property, ListSortDirection direction)
        {

            List<T> itemsList = (List<T>)this.Items;

            Type propertyType = property.PropertyType;

            if (property.Name == "Earnings" || property.Name == "CPrice" || property.Name == "OPDisplay" || property.Name == "SPDisplay")
            {
                // T supplies the property set, so an empty list sorts too.
                PropertyDescriptorCollection horseProperties = TypeDescriptor.GetProperties(typeof(T));
                PropertyDescriptor intProperty = horseProperties.Find("EarningsInt", false);

                if (property.Name == "Earnings") { intProperty = horseProperties.Find("EarningsInt", false); }
                if (property.Name == "CPrice") { intProperty = horseProperties.Find("CPriceInt", false); }
                if (property.Name == "OPDisplay") { intProperty = horseProperties.Find("OPValue", false); }
                if (property.Name == "SPDisplay") { intProperty = horseProperties.Find("SPValue", false); }

                PropertyComparer<T> intComparer;

                if (!comparers.TryGetValue(intProperty.PropertyType, out intComparer))
                {
                    intComparer = new PropertyComparer<T>(intProperty, direction);
                    comparers.Add(intProperty.PropertyType, intComparer);
                }

                intComparer.SetPropertyAndDirection(intProperty, direction);
                itemsList.Sort(intComparer);

                propertyDescriptor = property;
                listSortDirection = direction;
                isSorted = true;

                OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
            }
            else
            {
                PropertyComparer<T> comparer;

                if (!comparers.TryGetValue(propertyType, out comparer))
                {
                    comparer = new PropertyComparer<T>(property, direction);
                    comparers.Add(propertyType, comparer);
                }

                comparer.SetPropertyAndDirection(property, direction);
                itemsList.Sort(comparer); 

                propertyDescriptor = property;
                listSortDirection = direction;
                isSorted = true;

                OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
            }
        }

        /// <summary>
        /// Clears the sort flag and takes the base class's property and direction, but leaves items
        /// in their sorted order; only the Reset notification follows.
        /// </summary>
        protected override void RemoveSortCore()
        {            
            isSorted = false;
            propertyDescriptor = base.SortPropertyCore;
            listSortDirection = base.SortDirectionCore;

            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }
        #endregion        

        #region Find
        /// <summary>
        /// Linear scan that returns the first index whose property value Equals key, or -1. The
        /// value's own Equals decides a match, so a boxed int 5 does not match a long 5.
        /// </summary>
        protected override int FindCore(PropertyDescriptor property, object key)
        {            
            int count = Count;
            for (int i = 0; i < count; ++i)
            {
                T item = this[i];
                if (property.GetValue(item).Equals(key))
                {
                    return i;
                }
            }

            return -1;
        }
        #endregion               
    }
}
