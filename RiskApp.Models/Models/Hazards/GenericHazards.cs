/*
 * Base for a fixed hazard category: subclasses fill Values and supply Name and Id. Callers look
 * hazards up by position, by Guid or by exact name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RiskApp.Models.Models.Hazards
{
    public class GenericHazards
    {
        public GenericHazards()
        {
            Values = new List<Hazard>();
        }

        protected List<Hazard> Values { get; set; }

        public virtual string Name { get; }

        public virtual Guid Id { get; }

        public int Count => Values.Count;

        /// <summary>
        /// Zero-based; an index outside 0 to Count-1 throws from the list indexer.
        /// </summary>
        public Hazard GetHazard(int index)
        {
            return Values[index];
        }

        public Hazard GetHazard(Guid guid)
        {
            return Values.FirstOrDefault(h => h.Id == guid);
        }

        /// <summary>
        /// Like the Guid lookup, returns null when nothing matches. The name must match exactly,
        /// including case and spacing, and the first hit wins.
        /// </summary>
        public Hazard GetHazard(string name)
        {
            return Values.FirstOrDefault(h => h.Name == name);
        }

        public IList<string> HazardsNames()
        {
            return Values.Select(h => h.Name).ToList();
        }
    }
}
