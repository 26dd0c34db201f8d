/*
 * Exposes catalog operations on Class, BaseCode and CharExt objects by wrapping business-layer
 * calls that share the m_entity context. Each method except the two Parameters lookups follows the
 * same pattern. Trace records the method tag and its arguments before the try, the work runs
 * inside the try, and any exception goes to Error and is turned into a result object built from
 * that exception. Close then runs in finally. Insert, update and delete methods also call Save on
 * the ObjectState in finally before Close, so Save receives either the business result or the
 * error state.
 */
namespace TORLATIX.ValvaRia.DataService
{
// TORLATIX.
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using BusinessObject = TORLATIX.ValvaRia.Business;

public sealed partial class CatalogService : ICatalogService
{
   #region Class methods

   /// <summary>
   /// Wraps the business-layer primary-key lookup in a Class; if the lookup throws, the caller gets
   /// a Class built from the exception instead.
   /// </summary>
   public Class FindClassByPK( System.Guid pk)
   {

      // Trace runs before the try, so the arguments are logged even when the lookup later fails.
      Trace( CLASSMETHOD, new object[]{ pk});

      Class _classRes = null;
      try{
         _classRes = new Class( BusinessObject.Class.FindByPK( m_entity, pk));
      }catch( System.Exception xx){
         Error( CLASSMETHOD, xx);
         _classRes = new Class( xx);
      }finally{
         // Close sits in finally so it runs after both the success path and the error path.
         Close( CLASSMETHOD);
      }

      return _classRes;
   }

   /// <summary>
   /// Looks up a Class by catalog key and item string rather than by primary key, with the same
   /// error wrapping as FindClassByPK.
   /// </summary>
   public Class FindClassByCatalogAndItem( System.Guid catalog, string item)
   {

      Trace( CLASSMETHOD, new object[]{ catalog, item});

      Class _classRes = null;
      try{
         _classRes = new Class( BusinessObject.Class.FindByCatalogAndItem( m_entity, catalog, item));
      }catch( System.Exception xx){
         Error( CLASSMETHOD, xx);
         _classRes = new Class( xx);
      }finally{
         Close( CLASSMETHOD);
      }

      return _classRes;
   }

   /// <summary>
   /// Builds a Class from item alone without using m_entity, so nothing is stored; the caller must
   /// pass the result to InsertClass to persist it.
   /// </summary>
   public Class NewClass1( string item)
   {

      Trace( CLASSMETHOD, new object[]{ item});

      Class _classRes = null;
      try{
         _classRes = new Class( item);
      }catch( System.Exception xx){
         Error( CLASSMETHOD, xx);
         _classRes = new Class( xx);
      }finally{
         Close( CLASSMETHOD);
      }

      return _classRes;
   }

   /// <summary>
   /// Wraps an existing CLASS object in a Class without reading or writing through m_entity.
   /// </summary>
   public Class NewClass2( CLASS _object)
   {

      Trace( CLASSMETHOD, new object[]{ _object});

      Class _retval = null;
      try{
         _retval = new Class( _object);
      }catch( System.Exception xx){
         Error( CLASSMETHOD, xx);
         _retval = new Class( xx);
      }finally{
         Close( CLASSMETHOD);
      }

      return _retval;
   }

   /// <summary>
   /// Find-or-create: when seekFirst is true it first tries the catalog and item lookup, and
   /// otherwise falls back to a new Class built from item.
   /// </summary>
   public Class NewClass3( System.Guid catalog, string item, bool seekFirst)
   {

      Trace( CLASSMETHOD, new object[]{ catalog, item, seekFirst});

      Class _class = null;
      try{
         if( seekFirst)
            _class = new Class( BusinessObject.Class.FindByCatalogAndItem( m_entity, catalog, item));

         // When seekFirst is false, _class is still null at this test. When the lookup ran, its
         // result is kept only if IsValid accepts it; otherwise it is replaced by an unsaved Class
         // for item.
         if( !BaseObjects.IsValid( _class))
            _class = new Class( item);
      }catch( System.Exception xx){
         Error( CLASSMETHOD, xx);
         _class = new Class( xx);
      }finally{
         Close( CLASSMETHOD);
      }

      return _class;
   }

   /// <summary>
   /// Inserts through the generic BaseObjects.Insert and returns its ObjectState, or an ObjectState
   /// built from the exception.
   /// </summary>
   public ObjectState InsertClass( Class _class)
   {

      Trace( CLASSMETHOD, new object[]{ _class});

      ObjectState _retval = null;
      try{
         _retval = BaseObjects.Insert( m_entity, _class);
      }catch( System.Exception xx){
         Error( CLASSMETHOD, xx);
         _retval = new ObjectState( xx);
      }finally{
         // Save takes _retval by ref, so it may replace the state that is returned. Being in
         // finally, it also runs after an exception, receiving the error ObjectState built in the
         // catch.
         Save(ref _retval);
         Close( CLASSMETHOD);
      }

      return _retval;
   }

   /// <summary>
   /// Same flow as InsertClass, but calls BaseObjects.Update.
   /// </summary>
   public ObjectState UpdateClass( Class _class)
   {

      Trace( CLASSMETHOD, new object[]{ _class});

      ObjectState _retval = null;
      try{
         _retval = BaseObjects.Update( m_entity, _class);
      }catch( System.Exception xx){
         Error( CLASSMETHOD, xx);
         _retval = new ObjectState( xx);
      }finally{
         Save(ref _retval);
         Close( CLASSMETHOD);
      }

      return _retval;
   }

   /// <summary>
   /// Deletion goes through the Class-specific Delete rather than BaseObjects, passing on the undo
   /// point, user, workstation and option flags unchanged.
   /// </summary>
   public ObjectState DeleteClass( Class _class, System.DateTime undoPoint, string user, string workstation, int options)
   {

      Trace( CLASSMETHOD, new object[]{ _class, undoPoint, user, workstation, options});

      ObjectState _retval = null;
      try{
         _retval = BusinessObject.Class.Delete( m_entity, _class, undoPoint, user, workstation, options);
      }catch( System.Exception xx){
         Error( CLASSMETHOD, xx);
         _retval = new ObjectState( xx);
      }finally{
         Save(ref _retval);
         Close( CLASSMETHOD);
      }

      return _retval;
   }

   #endregion
   #region BaseCode methods

   /// <summary>
   /// Paged query: criteria, orderBy, skip and take are passed through unchanged, and the whole
   /// result set is wrapped in one BaseCode.
   /// </summary>
   public BaseCode BASECODES( string criteria, string orderBy, int skip, int take)
   {

      Trace( CLASSMETHOD, new object[]{ criteria, orderBy, skip, take});

      BaseCode _retval = null;
      try{
         _retval = new BaseCode( BusinessObject.BaseCode.BASECODES( m_entity, criteria, orderBy, skip, take));
      }catch( System.Exception xx){
         Error( CLASSMETHOD, xx);
         _retval = new BaseCode( xx);
      }finally{
         Close( CLASSMETHOD);
      }

      return _retval;
   }

   /// <summary>
   /// Has no try or finally, so an exception from the parameter lookup reaches the caller directly,
   /// and neither Error nor Close is called.
   /// </summary>
   public Param ParametersByBaseCode( System.Guid baseCode)
   {

      Trace( CLASSMETHOD, new object[]{ baseCode});

      return new Param( BusinessObject.BaseCode.Parameters( m_entity, baseCode));
   }

   /// <summary>
   /// Primary-key lookup for BaseCode, built the same way as FindClassByPK.
   /// </summary>
   public BaseCode FindBaseCodeByPK( System.Guid pk)
   {

      Trace( CLASSMETHOD, new object[]{ pk});

      BaseCode _baseCode = null;
      try{
         _baseCode = new BaseCode( BusinessObject.BaseCode.FindByPK( m_entity, pk));
      }
      catch( System.Exception xx){
         Error( CLASSMETHOD, xx);
         _baseCode = new BaseCode( xx);
      }finally{
         Close( CLASSMETHOD);
      }

      return _baseCode;
   }

   /// <summary>
   /// Looks up a BaseCode by its parent class key and item string; NewBaseCode3 uses the same
   /// lookup when seekFirst is true.
   /// </summary>
   public BaseCode FindBaseCodeByClassAndItem( System.Guid _class, string item)
   {

      Trace( CLASSMETHOD, new object[]{ _class, item});

      BaseCode _baseCode = null;
      try{
         _baseCode = new BaseCode( BusinessObject.BaseCode.FindByClassAndItem( m_entity, _class, item));
      }
      catch( System.Exception xx){
         Error( CLASSMETHOD, xx);
         _baseCode = new BaseCode( xx);
      }finally{
         Close( CLASSMETHOD);
      }

      return _baseCode;
   }

   /// <summary>
   /// Delegates to the business layer's FindReverseByCodeAndCatalog, looking up by code string and
   /// catalog key.
   /// </summary>
   public BaseCode FindBaseCodeByCodeAndCatalog( string code, System.Guid catalog)
   {

      Trace( CLASSMETHOD, new object[]{ code, catalog});

      BaseCode _baseCode = null;
      try{
         _baseCode = new BaseCode( BusinessObject.BaseCode.FindReverseByCodeAndCatalog( m_entity, code, catalog));
      }
      catch( System.Exception xx){
         Error( CLASSMETHOD, xx);
         _baseCode = new BaseCode( xx);
      }finally{
         Close( CLASSMETHOD);
      }

      return _baseCode;
   }

   /// <summary>
   /// Creates an unsaved BaseCode from item only; InsertBaseCode must be called to store it.
   /// </summary>
   public BaseCode NewBaseCode1( string item)
   {

      Trace( CLASSMETHOD, new object[]{ item});

      BaseCode _baseCode = null;
      try{
         _baseCode = new BaseCode( item);
      }catch( System.Exception xx){
         Error( CLASSMETHOD, xx);
         _baseCode = new BaseCode( xx);
      }finally{
         Close( CLASSMETHOD);
      }

      return _baseCode;
   }

   /// <summary>
   /// Wraps an existing BASECODE object without touching m_entity.
   /// </summary>
   public BaseCode NewBaseCode2( BASECODE _object)
   {

      Trace( CLASSMETHOD, new object[]{ _object});

      BaseCode _retval = null;
      try{
         _retval = new BaseCode( _object);
      }catch( System.Exception xx){
         Error( CLASSMETHOD, xx);
         _retval = new BaseCode( xx);
      }finally{
         Close( CLASSMETHOD);
      }

      return _retval;
   }

   /// <summary>
   /// Find-or-create for BaseCode, keyed by class and item. The lookup runs only when seekFirst is
   /// true.
   /// </summary>
   public BaseCode NewBaseCode3( System.Guid _class, string item, bool seekFirst)
   {

      Trace( CLASSMETHOD, new object[]{ _class, item, seekFirst});

      BaseCode _baseCode = null;
      try{
         if( seekFirst)
            _baseCode = new BaseCode( BusinessObject.BaseCode.FindByClassAndItem( m_entity, _class, item));

         // When IsValid rejects the lookup result, or the still-null reference when seekFirst is
         // false, a fresh unsaved BaseCode for item takes its place.
         if( !BaseObjects.IsValid( _baseCode)){
            _baseCode = new BaseCode( item);
         }
      }catch( System.Exception xx){
         Error( CLASSMETHOD, xx);
         _baseCode = new BaseCode( xx);
      }finally{
         Close( CLASSMETHOD);
      }

      return _baseCode;
   }

   /// <summary>
   /// Inserts through BaseObjects.Insert; as with InsertClass, Save and Close follow in finally.
   /// </summary>
   public ObjectState InsertBaseCode( BaseCode baseCode)
   {

      Trace( CLASSMETHOD, new object[]{ baseCode});

      ObjectState _retval = null;
      try{
         _retval = BaseObjects.Insert( m_entity, baseCode);
      }catch( System.Exception xx){
         Error( CLASSMETHOD, xx);
         _retval = new ObjectState( xx);
      }finally{
         // Save runs on both paths, so it also receives the ObjectState built from an exception.
         Save(ref _retval);
         Close( CLASSMETHOD);
      }

      return _retval;
   }

   /// <summary>
   /// Update counterpart of InsertBaseCode, with the same Save-then-Close ordering.
   /// </summary>
   public ObjectState UpdateBaseCode( BaseCode baseCode)
   {

      Trace( CLASSMETHOD, new object[]{ baseCode});

      ObjectState _retval = null;
      try{
         _retval = BaseObjects.Update( m_entity, baseCode);
      }catch( System.Exception xx){
         Error( CLASSMETHOD, xx);
         _retval = new ObjectState( xx);
      }finally{
         Save(ref _retval);
         Close( CLASSMETHOD);
      }

      return _retval;
   }

   /// <summary>
   /// Uses the BaseCode-specific Delete, passing undoPoint, user, workstation and options through
   /// unchanged.
   /// </summary>
   public ObjectState DeleteBaseCode( BaseCode baseCode, System.DateTime undoPoint, string user, string workstation, int options)
   {

      Trace( CLASSMETHOD, new object[]{ baseCode, undoPoint, user, workstation, options});

      ObjectState _retval = null;
      try{
         _retval = BusinessObject.BaseCode.Delete( m_entity, baseCode, undoPoint, user, workstation, options);
      }catch( System.Exception xx){
         Error( CLASSMETHOD, xx);
         _retval = new ObjectState( xx);
      }finally{
         Save(ref _retval);
         Close( CLASSMETHOD);
      }

      return _retval;
   }

   #endregion
   #region CharExt methods

   /// <summary>
   /// Paged CharExt query: criteria, orderBy, skip and take are passed through, and the result set
   /// is wrapped in one CharExt.
   /// </summary>
   public CharExt CHAREXTS( string criteria, string orderBy, int skip, int take)
   {

      Trace( CLASSMETHOD, new object[]{ criteria, orderBy, skip, take});

      CharExt _retval = null;
      try{
         _retval = new CharExt( BusinessObject.CharExt.CHAREXTS( m_entity, criteria, orderBy, skip, take));
      }catch( System.Exception xx){
         Error( CLASSMETHOD, xx);
         _retval = new CharExt( xx);
      }finally{
         Close( CLASSMETHOD);
      }

      return _retval;
   }

   /// <summary>
   /// Like ParametersByBaseCode, it has no error handling: exceptions propagate, and Close is not
   /// called.
   /// </summary>
   public Param ParametersByCharExt( System.Guid charExt)
   {

      Trace( CLASSMETHOD, new object[]{ charExt});

      return new Param( BusinessObject.CharExt.Parameters( m_entity, charExt));
   }

   /// <summary>
   /// Primary-key lookup for CharExt, with the usual exception wrapping.
   /// </summary>
   public CharExt FindCharExtByPK( System.Guid pk)
   {

      Trace( CLASSMETHOD, new object[]{ pk});

      CharExt _charExt = null;
      try{
         _charExt = new CharExt( BusinessObject.CharExt.FindByPK( m_entity, pk));
      }
      catch( System.Exception xx){
         Error( CLASSMETHOD, xx);
         _charExt = new CharExt( xx);
      }finally{
         Close( CLASSMETHOD);
      }

      return _charExt;
   }

   /// <summary>
   /// Looks up a CharExt under a base code key and item; NewCharExt3 reuses this lookup.
   /// </summary>
   public CharExt FindCharExtByBaseCodeAndItem( System.Guid baseCode, string item)
   {

      Trace( CLASSMETHOD, new object[]{ baseCode, item});

      CharExt _charExt = null;
      try{
         _charExt = new CharExt( BusinessObject.CharExt.FindByBaseCodeAndItem( m_entity, baseCode, item));
      }
      catch( System.Exception xx){
         Error( CLASSMETHOD, xx);
         _charExt = new CharExt( xx);
      }finally{
         Close( CLASSMETHOD);
      }

      return _charExt;
   }

   /// <summary>
   /// Looks up a CharExt keyed by another CharExt and an item; NewCharExt4 reuses this lookup.
   /// </summary>
   public CharExt FindCharExtByCharExtAndItem( System.Guid charExt, string item)
   {

      Trace( CLASSMETHOD, new object[]{ charExt, item});

      CharExt _charExt = null;
      try{
         _charExt = new CharExt( BusinessObject.CharExt.FindByCharExtAndItem( m_entity, charExt, item));
      }
      catch( System.Exception xx){
         Error( CLASSMETHOD, xx);
         _charExt = new CharExt( xx);
      }finally{
         Close( CLASSMETHOD);
      }

      return _charExt;
   }

   /// <summary>
   /// Delegates to FindReverseByCodeAndCatalog for CharExt, looking up by code string and catalog
   /// key.
   /// </summary>
   public CharExt FindCharExtByCodeAndCatalog( string code, System.Guid catalog)
   {

      Trace( CLASSMETHOD, new object[]{ code, catalog});

      CharExt _charExt = null;
      try{
         _charExt = new CharExt( BusinessObject.CharExt.FindReverseByCodeAndCatalog( m_entity, code, catalog));
      }
      catch( System.Exception xx){
         Error( CLASSMETHOD, xx);
         _charExt = new CharExt( xx);
      }finally{
         Close( CLASSMETHOD);
      }

      return _charExt;
   }

   /// <summary>
   /// Creates an unsaved CharExt from item only, with nothing written through m_entity.
   /// </summary>
   public CharExt NewCharExt1( string item)
   {

      Trace( CLASSMETHOD, new object[]{ item});

      CharExt _charExt = null;
      try{
         _charExt = new CharExt( item);
      }catch( System.Exception xx){
         Error( CLASSMETHOD, xx);
         _charExt = new CharExt( xx);
      }finally{
         Close( CLASSMETHOD);
      }

      return _charExt;
   }

   /// <summary>
   /// Wraps an existing CHAREXT object in a CharExt.
   /// </summary>
   public CharExt NewCharExt2( CHAREXT _object)
   {

      Trace( CLASSMETHOD, new object[]{ _object});

      CharExt _retval = null;
      try{
         _retval = new CharExt( _object);
      }catch( System.Exception xx){
         Error( CLASSMETHOD, xx);
         _retval = new CharExt( xx);
      }finally{
         Close( CLASSMETHOD);
      }

      return _retval;
   }

   /// <summary>
   /// Find-or-create keyed by base code and item. With seekFirst true, the lookup result is kept
   /// only if IsValid accepts it.
   /// </summary>
   public CharExt NewCharExt3( System.Guid baseCode, string item, bool seekFirst)
   {

      Trace( CLASSMETHOD, new object[]{ baseCode, item, seekFirst});

      CharExt _charExt = null;
      try{
         if( seekFirst)
            _charExt = new CharExt( BusinessObject.CharExt.FindByBaseCodeAndItem( m_entity, baseCode, item));

         // Falls back to a new unsaved CharExt for item whenever IsValid rejects the current
         // value, including the null left when seekFirst is false.
         if( !BaseObjects.IsValid( _charExt)){
            _charExt = new CharExt( item);
         }
      }catch( System.Exception xx){
         Error( CLASSMETHOD, xx);
         _charExt = new CharExt( xx);
      }finally{
         Close( CLASSMETHOD);
      }

      return _charExt;
   }

   /// <summary>
   /// Same find-or-create flow as NewCharExt3, but the optional lookup is keyed by a parent CharExt
   /// instead of a base code.
   /// </summary>
   public CharExt NewCharExt4( System.Guid charExt, string item, bool seekFirst)
   {

      Trace( CLASSMETHOD, new object[]{ charExt, item, seekFirst});

      CharExt _charExt = null;
      try{
         if( seekFirst)
            _charExt = new CharExt( BusinessObject.CharExt.FindByCharExtAndItem( m_entity, charExt, item));

         // Replaces a rejected or never-fetched result with a new CharExt for item, which the
         // caller still has to persist.
         if( !BaseObjects.IsValid( _charExt)){
            _charExt = new CharExt( item);
         }
      }catch( System.Exception xx){
         Error( CLASSMETHOD, xx);
         _charExt = new CharExt( xx);
      }finally{
         Close( CLASSMETHOD);
      }

      return _charExt;
   }

   #endregion
}
}
