/*
 * Base class that gives each derived entity a CreateDate column.
 */
using System;

namespace SMS.Domain.Entities
{
    public abstract class Auditable
    {
        public DateTime CreateDate { get; set; }
    }
}
