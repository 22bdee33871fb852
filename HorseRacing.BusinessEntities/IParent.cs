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
        /// Sets this entity as the parent of every entity in the given generic
        /// collection, which contains its child entities.
        /// </summary>
        /// <param name="children">List of entities which are assumed to be child entities.</param>
        void SetParent(List<IParent> children);
    }
}
