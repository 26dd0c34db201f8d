/*
 * Data model for a product with a feature list; the constructors that take an id keep Features
 * non-null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.Net.Licensing.Models
{
    using Newtonsoft.Json;

    public class Product
    {
        public Product() { }

        public Product(int id, string name)
        {
            Id = id;
            Name = name;
            // An empty sequence rather than null, so Features can be enumerated at once; the
            // parameterless constructor does not do this.
            Features = Enumerable.Empty<Feature>();
        }

        public Product(int id, string name, IEnumerable<Feature> features)
            : this(id, name)
        {
            // Null is rejected here because it would otherwise replace the empty sequence set by
            // the chained constructor.
            if (features == null)
            {
                throw new ArgumentNullException("features");
            }

            Features = features;
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public IEnumerable<Feature> Features { get; set; }
    }
}
