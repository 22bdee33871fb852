using System;
using System.Collections.Generic;

namespace HorseRacing.BusinessEntities
{
    /// <summary>
    /// Entities that record their parent through ParentId.
    /// </summary>
    public interface IParent
    {
        /// <summary>
        /// Parent id
        /// </summary>
        Guid ParentId { get; set; }

        /// <summary>
        /// Sets parent based on given generic collection which
        /// contains potential parent entities.
        /// </summary>
        /// <param name="children">List of entities which are assumed to be parent entities.</param>
        void SetParent(List<IParent> children);
    }
}
