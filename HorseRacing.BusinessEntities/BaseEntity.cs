/*
 * Gives each entity a Guid Id and a ParentId; SetParent writes this entity's Id into the ParentId
 * of every child it is given.
 */
using System;
using System.Collections.Generic;

namespace HorseRacing.BusinessEntities;

[Serializable]
public class BaseEntity : IParent
{
    public Guid Id { get; set; }
    public Guid ParentId { get; set; }

    public void SetParent(List<IParent> children)
    {
        for (var i = 0; i < children.Count; i++)
        {
            children[i].ParentId = Id;
        }
    }
}
