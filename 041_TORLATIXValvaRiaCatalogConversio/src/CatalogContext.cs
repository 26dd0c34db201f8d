/*
 * Gives callers one query interface over catalog data held by either of two backing contexts, a
 * WcCatalogContext or an XmlCatalogContext. Callers obtain an instance through one of the two
 * Create overloads, each of which fills exactly one backing field. Every public collection
 * property then routes through GetCollection, which checks which field is set on each call and
 * returns the matching collection from that source. Dispose releases only the WcCatalogContext
 * when one is present.
 */
using TORLATIX.ValvaRia.Catalog.Conversion.Model;
using System.Linq;

namespace TORLATIX.ValvaRia.Catalog.Conversion
{
    class CatalogContext : System.IDisposable
    {
        /// <summary>
        /// Set only by Create(XmlCatalogContext); it is read only while _wcCatalogContext is null.
        /// </summary>
        private XmlCatalogContext _xmlCatalogContext;
        /// <summary>
        /// A non-null value here makes every collection query read from this context rather than
        /// the XML one.
        /// </summary>
        private WcCatalogContext _wcCatalogContext;

        /// <summary>
        /// Object-initializer factory: the XML field stays null, so all queries go to this context.
        /// Passing null leaves both fields empty, and queries would then dereference the null XML
        /// context.
        /// </summary>
        public static CatalogContext Create(WcCatalogContext wcCatalogContext)
        {
            return new CatalogContext { _wcCatalogContext = wcCatalogContext };
        }

        /// <summary>
        /// The WC field stays null, so GetCollection takes the XML branch for every entity type.
        /// </summary>
        public static CatalogContext Create(XmlCatalogContext xmlCatalogContext)
        {
            return new CatalogContext { _xmlCatalogContext = xmlCatalogContext };
        }

        /// <summary>
        /// Liefert das gewünschte Katalog (ValvaRia.Catalog) Objekt
        /// </summary>
        private IQueryable<T> GetCollection<T>()
        {
            // Looked up once and compared by identity against a fixed list of model types. A type
            // outside that list, including a subclass of a listed type, matches nothing and falls
            // through to the final null.
            System.Type t = typeof(T);
            // Each branch follows the same rule. With no WC context, the XML collection is wrapped
            // by AsQueryable, so queries run in memory. Otherwise the WC collection is returned as
            // it is. For example, Catalogs on an XML-built instance yields
            // _xmlCatalogContext.Catalogs.AsQueryable(). The "as" cast returns null instead of
            // throwing if the source collection is not an IQueryable of T.
            if (t == typeof(Model.Catalog))
                if (null == _wcCatalogContext)
                    return _xmlCatalogContext.Catalogs.AsQueryable() as IQueryable<T>;
                else
                    return _wcCatalogContext.Catalogs as IQueryable<T>;
            else if (t == typeof(Model.Profile))
                if (null == _wcCatalogContext)
                    return _xmlCatalogContext.Profiles.AsQueryable() as IQueryable<T>;
                else
                    return _wcCatalogContext.Profiles as IQueryable<T>;
            else if (t == typeof(Model.Class))
                if (null == _wcCatalogContext)
                    return _xmlCatalogContext.Classes.AsQueryable() as IQueryable<T>;
                else
                    return _wcCatalogContext.Classes as IQueryable<T>;
            else if (t == typeof(Model.BaseCode))
                if (null == _wcCatalogContext)
                    return _xmlCatalogContext.BaseCodes.AsQueryable() as IQueryable<T>;
                else
                    return _wcCatalogContext.BaseCodes as IQueryable<T>;
            else if (t == typeof(Model.CharExt))
                if (null == _wcCatalogContext)
                    return _xmlCatalogContext.CharExtensions.AsQueryable() as IQueryable<T>;
                else
                    return _wcCatalogContext.CharExtensions as IQueryable<T>;
            else if (t == typeof(Model.Parameter))
                if (null == _wcCatalogContext)
                    return _xmlCatalogContext.Parameters.AsQueryable() as IQueryable<T>;
                else
                    return _wcCatalogContext.Parameters as IQueryable<T>;
            else if (t == typeof(Model.ListItem))
                if (null == _wcCatalogContext)
                    return _xmlCatalogContext.Lists.AsQueryable() as IQueryable<T>;
                else
                    return _wcCatalogContext.Lists as IQueryable<T>;
            else if (t == typeof(Model.ListClass))
                if (null == _wcCatalogContext)
                    return _xmlCatalogContext.ListClasses.AsQueryable() as IQueryable<T>;
                else
                    return _wcCatalogContext.ListClasses as IQueryable<T>;
            else if (t == typeof(Model.CatalogProfile))
                if (null == _wcCatalogContext)
                    return _xmlCatalogContext.CatalogProfiles.AsQueryable() as IQueryable<T>;
                else
                    return _wcCatalogContext.CatalogProfiles as IQueryable<T>;
            else if (t == typeof(Model.OpCodeParameter))
                if (null == _wcCatalogContext)
                    return _xmlCatalogContext.OpCodeParameters.AsQueryable() as IQueryable<T>;
                else
                    return _wcCatalogContext.OpCodeParameters as IQueryable<T>;
            else if (t == typeof(Model.Rating))
                if (null == _wcCatalogContext)
                    return _xmlCatalogContext.Ratings.AsQueryable() as IQueryable<T>;
                else
                    return _wcCatalogContext.Ratings as IQueryable<T>;
            else if (t == typeof(Model.RatingObject))
                if (null == _wcCatalogContext)
                    return _xmlCatalogContext.RatingObjects.AsQueryable() as IQueryable<T>;
                else
                    return _wcCatalogContext.RatingObjects as IQueryable<T>;
            else if (t == typeof(Model.RatingOverall))
                if (null == _wcCatalogContext)
                    return _xmlCatalogContext.RatingOveralls.AsQueryable() as IQueryable<T>;
                else
                    return _wcCatalogContext.RatingOveralls as IQueryable<T>;
            else if (t == typeof(Model.RatingParameter))
                if (null == _wcCatalogContext)
                    return _xmlCatalogContext.RatingParameters.AsQueryable() as IQueryable<T>;
                else
                    return _wcCatalogContext.RatingParameters as IQueryable<T>;
            else
                return null;
        }

        /// <summary>
        /// Only the WC context is disposed here. An XML context given to Create is not disposed by
        /// this class.
        /// </summary>
        public void Dispose()
        {
            // The null check lets an XML-built instance be disposed without error.
            if (null != _wcCatalogContext)
                _wcCatalogContext.Dispose();
        }

        #region Properties (ValvaRia.Catalog)

        /// <summary>
        /// Every property getter calls GetCollection again on each access. Two reads can therefore
        /// return different query objects, though they come from the same source.
        /// </summary>
        public IQueryable<Model.Catalog> Catalogs
        {
            get { return GetCollection<Model.Catalog>(); }
        }

        public IQueryable<Model.Profile> Profiles
        {
            get { return GetCollection<Model.Profile>(); }
        }

        public IQueryable<Model.Class> Classes
        {
            get { return GetCollection<Model.Class>(); }
        }

        public IQueryable<Model.BaseCode> BaseCodes
        {
            get { return GetCollection<Model.BaseCode>(); }
        }

        public IQueryable<Model.CharExt> CharExtensions
        {
            get { return GetCollection<Model.CharExt>(); }
        }

        public IQueryable<Model.Parameter> Parameters
        {
            get { return GetCollection<Model.Parameter>(); }
        }

        /// <summary>
        /// The property named Lists exposes ListItem entities, so its type argument is ListItem
        /// rather than a list type.
        /// </summary>
        public IQueryable<Model.ListItem> Lists
        {
            get { return GetCollection<Model.ListItem>(); }
        }

        public IQueryable<Model.ListClass> ListClasses
        {
            get { return GetCollection<Model.ListClass>(); }
        }

        public IQueryable<Model.CatalogProfile> CatalogProfiles
        {
            get { return GetCollection<Model.CatalogProfile>(); }
        }

        public IQueryable<Model.OpCodeParameter> OpCodeParameters
        {
            get { return GetCollection<Model.OpCodeParameter>(); }
        }

        public IQueryable<Model.Rating> Ratings
        {
            get { return GetCollection<Model.Rating>(); }
        }

        public IQueryable<Model.RatingObject> RatingObjects
        {
            get { return GetCollection<Model.RatingObject>(); }
        }

        public IQueryable<Model.RatingOverall> RatingOveralls
        {
            get { return GetCollection<Model.RatingOverall>(); }
        }

        /// <summary>
        /// Like the other properties, this resolves through the final matched branch of
        /// GetCollection, so it returns null only if the source collection fails the IQueryable
        /// cast.
        /// </summary>
        public IQueryable<Model.RatingParameter> RatingParameters
        {
            get { return GetCollection<Model.RatingParameter>(); }
        }

        #endregion Properties (ValvaRia.Catalog)
    }
}
