using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.ComponentModel;

using System.Xml.Serialization;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Data.Entity.Core.Objects;

using TORLATIX.ValvaRia.Business;

using EF = TORLATIX.ValvaRia.Data.EF;
using ObjectState = TORLATIX.ValvaRia.Business.ObjectState;



namespace TORLATIX.ValvaRia.Database
{
  public partial class MetaDatabase : Database, IDisposable
  {

    #region TORLATIX.ValvaRia.Data.EF.EQSPSX (M:1) Database

    /// <summary>
    /// Get records from given parameter set
    /// </summary>
    /// <param name="criteria">
    /// WHERE part of the SQL statement.
    /// </param>
    /// <param name="orderBy">
    /// ORDER BY part of the SQL statement.
    /// </param>
    /// <param name="skip">
    /// Record count of the initial part to skip (LIMIT).
    /// </param>
    /// <param name="take">
    /// Record count reqested (LIMIT).
    /// </param>
    ///


    public EF.EQSPSX[] EQSPSXS
        (string criteria = "", string orderBy = "", int skip = 0, int take = 0)
    {
      // instanciate return object
      EF.EQSPSX[] returnArray = null;


      // use try..catch to harvest non-excact SQL string construction
      try
      {
        // use the meta class static function
        returnArray = EqSPsX.EQSPSXS
        (this.m_entity, criteria, orderBy, skip, take);

        // fill current state
        CurrentState = new ObjectState(true, returnArray.Length);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError
        ("EQSPSXS()", criteria, orderBy, skip, take);


      // A success state is only recorded after Length is read, so it always comes with a non-null
      // array. A null result from the static method throws on Length and is recorded as an error,
      // and the caller then gets null.
      return returnArray;
    }




    /// <summary>
    /// Finds object by given primarykey
    ///
    /// </summary>
    /// <param name="pk">
    /// Guid as primarykey
    /// </param>
    ///


    public EqSPsX FindEqSPsXByPK(Guid pk)
    {
      // instanciate return value
      EqSPsX returnValue = null;

      // CurrentState is read from the wrapper before callbacks are installed. If InstallCallBacks
      // throws, the catch replaces that state with the error, while returnValue keeps the wrapper
      // already assigned.
      try
      {
        // find the point ist there
        returnValue = new EqSPsX(Business.EqSPsX.FindByPK(this.m_entity, pk));

        // fill the current state
        CurrentState = returnValue.ObjectState;

        // catch call backs
        InstallCallBacks(returnValue);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError("FindEqSPsXByPK()", pk);


      // Null only when the lookup or the wrapper constructor threw. DetectError has already run
      // against the state set above, and its argument list mirrors this method's parameters, so a
      // new parameter belongs there too.
      return returnValue;
    }




    /// <summary>
    /// Create a new object from given data set
    ///
    /// </summary>
    /// <param name="obj">
    /// Appropriate data set
    /// </param>
    ///


    public EqSPsX NewEqSPsX(EF.EQSPSX obj)
    {
      // instanciate return object
      EqSPsX returnValue = null;

      // The EF record is wrapped as given, and CurrentState comes from the wrapper. A null obj
      // reaches the constructor unchanged, and the outcome is whatever state or exception that
      // constructor produces.
      try
      {
        // new object
        returnValue = new EqSPsX(obj);

        // fill the current state
        CurrentState = returnValue.ObjectState;

        // catch call backs
        InstallCallBacks(returnValue);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError("NewEqSPsX()", obj);


      // Null only when the constructor or InstallCallBacks failed before assignment. Otherwise the
      // wrapper is returned even if CurrentState reports an error.
      return returnValue;
    }




    /// <summary>
    /// Create a new object from given data set
    ///
    /// </summary>
    /// <param name="obj">
    /// Appropriate data set
    /// </param>
    ///

    public EqSPsX Cast(EF.EQSPSX obj)
    {
      // Delegates to NewEqSPsX, so the result gets the same state recording and callbacks as a
      // direct call, and DetectError logs under the name NewEqSPsX().
      return this.NewEqSPsX(obj);
    }


    #endregion



    #region TORLATIX.ValvaRia.Data.EF.PACKER (M:1) Database

    /// <summary>
    /// Get records from given parameter set
    /// </summary>
    /// <param name="criteria">
    /// WHERE part of the SQL statement.
    /// </param>
    /// <param name="orderBy">
    /// ORDER BY part of the SQL statement.
    /// </param>
    /// <param name="skip">
    /// Record count of the initial part to skip (LIMIT).
    /// </param>
    /// <param name="take">
    /// Record count reqested (LIMIT).
    /// </param>
    ///


    public EF.PACKER[] PACKERS
        (string criteria = "", string orderBy = "", int skip = 0, int take = 0)
    {
      // instanciate return object
      EF.PACKER[] returnArray = null;


      // use try..catch to harvest non-excact SQL string construction
      try
      {
        // use the meta class static function
        returnArray = Packer.PACKERS
        (this.m_entity, criteria, orderBy, skip, take);

        // fill current state
        CurrentState = new ObjectState(true, returnArray.Length);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError
        ("PACKERS()", criteria, orderBy, skip, take);


      // The recorded count is the number of rows returned after skip and take were applied by the
      // static method, not the size of the whole match. An empty array is still a success with
      // count zero.
      return returnArray;
    }




    /// <summary>
    /// Finds object by given primarykey
    ///
    /// </summary>
    /// <param name="pk">
    /// Guid as primarykey
    /// </param>
    ///


    public Packer FindPackerByPK(Guid pk)
    {
      // instanciate return value
      Packer returnValue = null;

      // State is taken from the wrapper before callbacks are installed. A failure in
      // InstallCallBacks therefore leaves a returned object with an error state.
      try
      {
        // find the point ist there
        returnValue = new Packer(Business.Packer.FindByPK(this.m_entity, pk));

        // fill the current state
        CurrentState = returnValue.ObjectState;

        // catch call backs
        InstallCallBacks(returnValue);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError("FindPackerByPK()", pk);


      // Null only when FindByPK or the wrapper constructor threw.
      return returnValue;
    }




    /// <summary>
    /// Finds object by given key
    ///
    /// </summary>
    /// <param name="key">
    /// Key
    /// </param>
    ///


    public Packer FindPackerByKey(String key)
    {
      // instanciate return value
      Packer returnValue = null;

      // key is passed to FindByKey unchanged, including null or empty values.
      try
      {
        // find the point ist there
        returnValue = new Packer(Business.Packer.FindByKey(this.m_entity, key));

        // fill the current state
        CurrentState = returnValue.ObjectState;

        // catch call backs
        InstallCallBacks(returnValue);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError("FindPackerByKey()", key);


      // Null only when FindByKey or the wrapper constructor threw. The DetectError call lists key
      // so the logged entry names the searched value.
      return returnValue;
    }




    /// <summary>
    /// Finds object by given participant and key
    ///
    /// </summary>
    /// <param name="participant">
    /// Participant
    /// </param>
    /// <param name="key">
    /// Key
    /// </param>
    ///


    public Packer FindPackerByParticipantAndKey(Guid participant, String key)
    {
      // instanciate return value
      Packer returnValue = null;

      // Both participant and key go to the search. The same pair is used by the seekFirst overload
      // of NewPacker.
      try
      {
        // find the point ist there
        returnValue = new Packer(Business.Packer.FindByParticipantAndKey(this.m_entity, participant, key));

        // fill the current state
        CurrentState = returnValue.ObjectState;

        // catch call backs
        InstallCallBacks(returnValue);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError("FindPackerByParticipantAndKey()", participant, key);


      // Null only when the search or the wrapper constructor threw.
      return returnValue;
    }




    /// <summary>
    /// Create a new object default packer
    /// </summary>
    /// <param name="key">
    /// Key default value is New Packer.
    /// </param>
    /// <param name="description">
    /// Description default value is New Packer.
    /// </param>
    ///


    public Packer NewPacker
        (String key = "New Packer", String description = "New Packer")
    {
      // instanciate return object
      Packer returnValue = null;

      // Calling NewPacker() with no arguments resolves to this overload, and key and description
      // both get the same default text. Nothing is searched first, so repeated calls build
      // separate objects with equal keys.
      try
      {
        // new object
        returnValue = new Packer(key, description);

        // fill the current state
        CurrentState = returnValue.ObjectState;

        // catch call backs
        InstallCallBacks(returnValue);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError("NewPacker()", key, description);


      // Null only when the constructor or InstallCallBacks threw before assignment.
      return returnValue;
    }




    /// <summary>
    /// Create a new object from given data set
    ///
    /// </summary>
    /// <param name="obj">
    /// Appropriate data set.
    /// </param>
    ///


    public Packer NewPacker(EF.PACKER obj)
    {
      // instanciate return object
      Packer returnValue = null;

      // The EF record is wrapped as given. Cast(EF.PACKER) routes through here, so both paths
      // share state and callbacks.
      try
      {
        // new object
        returnValue = new Packer(obj);

        // fill the current state
        CurrentState = returnValue.ObjectState;

        // catch call backs
        InstallCallBacks(returnValue);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError("NewPacker()", obj);


      // Null only when the constructor threw.
      return returnValue;
    }




    /// <summary>
    /// Create a new object from given parameters
    /// </summary>
    /// <param name="key">
    /// Key default value is New Packer.
    /// </param>
    /// <param name="description">
    /// Description default value is New Packer.
    /// </param>
    /// <param name="participant">
    /// Participant.
    /// </param>
    /// <param name="seekFirst">
    /// Seek first (if so the exisiting object is returned.
    /// </param>
    ///


    public Packer NewPacker
        (String key, String description, Guid participant, bool seekFirst)
    {
      // instanciate return object
      Packer returnValue = null;

      // With seekFirst false, returnValue is still null when it reaches DetectDeleted. A fresh
      // Packer replaces whatever is held whenever DetectDeleted returns false. The participant
      // only narrows the seek: a newly built Packer gets key and description alone.
      try
      {
        // try to find existing object if so required
        if (seekFirst)
          returnValue = new Packer(Business.Packer.FindByParticipantAndKey(this.m_entity, participant, key));


        // only if search has not bee successfull, e.g. object is deleted
        if (!DetectDeleted("NewPacker()", returnValue))

          // new object
          returnValue = new Packer(key, description);


        // fill the current state
        CurrentState = returnValue.ObjectState;

        // catch call backs
        InstallCallBacks(returnValue);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError("NewPacker()", key, description, participant, seekFirst);


      // When DetectDeleted returns true, the found Packer is returned and no new object is built.
      // The DetectError arguments mirror all four parameters.
      return returnValue;
    }




    /// <summary>
    /// Create a new object from given data set
    ///
    /// </summary>
    /// <param name="obj">
    /// Appropriate data set.
    /// </param>
    ///

    public Packer Cast(EF.PACKER obj)
    {
      // Delegates to NewPacker(EF.PACKER), so the state and DetectError entry are those of that
      // overload.
      return NewPacker(obj);
    }


    #endregion



    #region TORLATIX.ValvaRia.Data.EF.DIRECTORY (M:1) Database

    /// <summary>
    /// Get records from given parameter set
    /// </summary>
    /// <param name="criteria">
    /// WHERE part of the SQL statement.
    /// </param>
    /// <param name="orderBy">
    /// ORDER BY part of the SQL statement.
    /// </param>
    /// <param name="skip">
    /// Record count of the initial part to skip (LIMIT).
    /// </param>
    /// <param name="take">
    /// Record count reqested (LIMIT).
    /// </param>
    ///


    public EF.DIRECTORY[] DIRECTORYS
        (string criteria = "", string orderBy = "", int skip = 0, int take = 0)
    {
      // instanciate return object
      EF.DIRECTORY[] returnArray = null;


      // use try..catch to harvest non-excact SQL string construction
      try
      {
        // use the meta class static function
        returnArray = _Directory.DIRECTORYS
        (this.m_entity, criteria, orderBy, skip, take);

        // fill current state
        CurrentState = new ObjectState(true, returnArray.Length);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError
        ("DIRECTORYS()", criteria, orderBy, skip, take);


      // A null array from the static method throws on Length and ends as an error state with a
      // null return.
      return returnArray;
    }




    /// <summary>
    /// Get a list of data (for Navigator) from given parameter set
    ///
    /// </summary>
    /// <param name="criteria">
    /// WHERE part of the SQL statement.
    /// </param>
    /// <param name="orderBy">
    /// ORDER BY part of the SQL statement.
    /// </param>
    /// <param name="skip">
    /// Record count of the initial part to skip (LIMIT).
    /// </param>
    /// <param name="take">
    /// Record count reqested (LIMIT).
    /// </param>
    ///


    public NavigatorObjects[] DIRECTORYNavigatorShortList
        (string criteria = "", string orderBy = "", int skip = 0, int take = 0)
    {
      // instanciate return object
      NavigatorObjects[] returnArray = null;


      // use try..catch to harvest non-excact SQL string construction
      try
      {
        // use the meta class static function
        returnArray = _Directory.NavigatorShortList
        (this.m_entity, criteria, orderBy, skip, take);

        // fill current state
        CurrentState = new ObjectState(true, returnArray.Length);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError
        ("DIRECTORYNavigatorShortList()", criteria, orderBy, skip, take);


      // Same rules as DIRECTORYS: the count is the length of the returned array, and any failure
      // returns null.
      return returnArray;
    }




    /// <summary>
    /// Get a list of data (for TreeView) from given parameter set
    ///
    /// </summary>
    /// <param name="criteria">
    /// WHERE part of the SQL statement.
    /// </param>
    /// <param name="orderBy">
    /// ORDER BY part of the SQL statement.
    /// </param>
    /// <param name="skip">
    /// Record count of the initial part to skip (LIMIT).
    /// </param>
    /// <param name="take">
    /// Record count reqested (LIMIT).
    /// </param>
    ///


    public TreeViewObjects[] DIRECTORYTreeViewShortList
        (string criteria = "", string orderBy = "", int skip = 0, int take = 0)
    {
      // instanciate return object
      TreeViewObjects[] returnArray = null;


      // use try..catch to harvest non-excact SQL string construction
      try
      {
        // use the meta class static function
        returnArray = _Directory.TreeViewShortList
        (this.m_entity, criteria, orderBy, skip, take);

        // fill current state
        CurrentState = new ObjectState(true, returnArray.Length);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError
        ("DIRECTORYTreeViewShortList()", criteria, orderBy, skip, take);


      // Same rules as DIRECTORYS: the count is the length of the returned array, and any failure
      // returns null.
      return returnArray;
    }




    /// <summary>
    /// Finds object by given primarykey
    ///
    /// </summary>
    /// <param name="pk">
    /// Guid as primarykey
    /// </param>
    ///


    public _Directory FindDirectoryByPK(Guid pk)
    {
      // instanciate return value
      _Directory returnValue = null;

      // State is taken from the wrapper before callbacks are installed.
      try
      {
        // find the point ist there
        returnValue = new _Directory(Business._Directory.FindByPK(this.m_entity, pk));

        // fill the current state
        CurrentState = returnValue.ObjectState;

        // catch call backs
        InstallCallBacks(returnValue);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError("FindDirectoryByPK()", pk);


      // Null only when FindByPK or the wrapper constructor threw.
      return returnValue;
    }




    /// <summary>
    /// Finds object by given directory
    ///
    /// </summary>
    /// <param name="country">
    /// Country.
    /// </param>
    /// <param name="city">
    /// City.
    /// </param>
    /// <param name="zipCode">
    /// ZipCode.
    /// </param>
    /// <param name="street">
    /// Street.
    /// </param>
    ///


    public _Directory FindDirectoryByDirectory(String country, String city, String zipCode, String street)
    {
      // instanciate return value
      _Directory returnValue = null;

      // All four address parts go to the search unchanged. NewDirectory uses this same search when
      // seekFirst is set.
      try
      {
        // find the point ist there
        returnValue = new _Directory(Business._Directory.FindByDirectory(this.m_entity, country, city, zipCode, street));

        // fill the current state
        CurrentState = returnValue.ObjectState;

        // catch call backs
        InstallCallBacks(returnValue);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError("FindDirectoryByDirectory()", country, city, zipCode, street);


      // Null only when the search or the wrapper constructor threw.
      return returnValue;
    }




    /// <summary>
    /// Create a new object with a directory
    /// </summary>
    /// <param name="country">
    /// Optional value for country  default is UKN.
    /// </param>
    /// <param name="city">
    /// Optional value for city default is New City.
    /// </param>
    /// <param name="zipCode">
    /// Optional value for zipCode.
    /// </param>
    /// <param name="street">
    /// Optional value for street.
    /// </param>
    /// <param name="seekFirst">
    /// Seek first (if so the exisiting object is returned.
    /// </param>
    ///


    public _Directory NewDirectory
        (String country = "UKN", String city = "New City", String zipCode = null, String street = null, bool seekFirst = false)
    {
      // instanciate return object
      _Directory returnValue = null;

      // The seek uses the same four values the constructor receives, so a found record and a newly
      // built one carry the same country, city, zipCode and street. The null defaults for zipCode
      // and street are passed into the search unchanged.
      try
      {
        // try to find existing object if so required
        if (seekFirst)
          returnValue = new _Directory(Business._Directory.FindByDirectory(this.m_entity, country, city, zipCode, street));


        // only if search has not bee successfull, e.g. object is deleted
        if (!DetectDeleted("NewDirectory()", returnValue))

          // new object
          returnValue = new _Directory(country, city, zipCode, street);


        // fill the current state
        CurrentState = returnValue.ObjectState;

        // catch call backs
        InstallCallBacks(returnValue);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError("NewDirectory()", country, city, zipCode, street, seekFirst);


      // When DetectDeleted returns true, the found directory is returned and no new object is
      // built.
      return returnValue;
    }




    /// <summary>
    /// Create a new object from given data set
    ///
    /// </summary>
    /// <param name="obj">
    /// Appropriate data set.
    /// </param>
    ///


    public _Directory NewDirectory(EF.DIRECTORY obj)
    {
      // instanciate return object
      _Directory returnValue = null;

      // The EF record is wrapped as given. Cast(EF.DIRECTORY) routes through here.
      try
      {
        // new object
        returnValue = new _Directory(obj);

        // fill the current state
        CurrentState = returnValue.ObjectState;

        // catch call backs
        InstallCallBacks(returnValue);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError("NewDirectory()", obj);


      // Null only when the constructor threw.
      return returnValue;
    }




    /// <summary>
    /// Create a new object from given data set
    ///
    /// </summary>
    /// <param name="obj">
    /// Appropriate data set.
    /// </param>
    ///

    public _Directory Cast(EF.DIRECTORY obj)
    {
      // Delegates to NewDirectory(EF.DIRECTORY), so the state and DetectError entry are those of
      // that overload.
      return NewDirectory(obj);
    }


    #endregion



    #region TORLATIX.ValvaRia.Data.EF.METACOL (M:1) Database

    /// <summary>
    /// Get records from given parameter set
    /// </summary>
    /// <param name="criteria">
    /// WHERE part of the SQL statement.
    /// </param>
    /// <param name="orderBy">
    /// ORDER BY part of the SQL statement.
    /// </param>
    /// <param name="skip">
    /// Record count of the initial part to skip (LIMIT).
    /// </param>
    /// <param name="take">
    /// Record count reqested (LIMIT).
    /// </param>
    ///


    public EF.METACOL[] METACOLS
        (string criteria = "", string orderBy = "", int skip = 0, int take = 0)
    {
      // instanciate return object
      EF.METACOL[] returnArray = null;


      // use try..catch to harvest non-excact SQL string construction
      try
      {
        // use the meta class static function
        returnArray = MetaColumn.METACOLS
        (this.m_entity, criteria, orderBy, skip, take);

        // fill current state
        CurrentState = new ObjectState(true, returnArray.Length);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError
        ("METACOLS()", criteria, orderBy, skip, take);


      // The count is the length of the returned array. Any failure returns null with an error
      // state.
      return returnArray;
    }




    /// <summary>
    /// Finds object by given primarykey
    ///
    /// </summary>
    /// <param name="pk">
    /// Guid as primarykey
    /// </param>
    ///


    public MetaColumn FindMetaColumnByPK(Guid pk)
    {
      // instanciate return value
      MetaColumn returnValue = null;

      // State is taken from the wrapper before callbacks are installed.
      try
      {
        // find the point ist there
        returnValue = new MetaColumn(Business.MetaColumn.FindByPK(this.m_entity, pk));

        // fill the current state
        CurrentState = returnValue.ObjectState;

        // catch call backs
        InstallCallBacks(returnValue);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError("FindMetaColumnByPK()", pk);


      // Null only when FindByPK or the wrapper constructor threw.
      return returnValue;
    }




    /// <summary>
    /// Finds object by given directory
    ///
    /// </summary>
    /// <param name="tableDir">
    /// Related directory is a class.
    /// </param>
    /// <param name="column">
    /// Column.
    /// </param>
    ///


    public MetaColumn FindMetaColumnByTableDirAndColumn(Guid tableDir, String column)
    {
      // instanciate return value
      MetaColumn returnValue = null;

      // NewMetaColumn uses this same search, with the same tableDir and column pair, when
      // seekFirst is set.
      try
      {
        // find the point ist there
        returnValue = new MetaColumn(Business.MetaColumn.FindByTableDirAndColumn(this.m_entity, tableDir, column));

        // fill the current state
        CurrentState = returnValue.ObjectState;

        // catch call backs
        InstallCallBacks(returnValue);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError("FindMetaColumnByTableDirAndColumn()", tableDir, column);


      // Null only when the search or the wrapper constructor threw.
      return returnValue;
    }




    /// <summary>
    /// Create a new object with a directory
    /// </summary>
    /// <param name="tableDir">
    /// Related directory is a class.
    /// </param>
    /// <param name="column">
    /// Column, default value is New Column.
    /// </param>
    /// <param name="indexColumn">
    /// Index Column, default value is Index Column Name.
    /// </param>
    /// <param name="seekFirst">
    /// Seek first (if so the exisiting object is returned.
    /// </param>
    ///


    public MetaColumn NewMetaColumn
        (Guid tableDir, String column = "New Column", String indexColumn = "Index Column Name", bool seekFirst = false)
    {
      // instanciate return object
      MetaColumn returnValue = null;

      // The seek matches tableDir and column. indexColumn is applied only to a newly built column,
      // so a found column keeps its own index column value.
      try
      {
        // try to find existing object if so required
        if (seekFirst)
          returnValue = new MetaColumn(Business.MetaColumn.FindByTableDirAndColumn(this.m_entity, tableDir, column));


        // only if search has not bee successfull, e.g. object is deleted
        if (!DetectDeleted("NewMetaColumn()", returnValue))

          // new object
          returnValue = new MetaColumn(tableDir, column, indexColumn);


        // fill the current state
        CurrentState = returnValue.ObjectState;

        // catch call backs
        InstallCallBacks(returnValue);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError("NewMetaColumn()", tableDir, column, indexColumn, seekFirst);


      // When DetectDeleted returns true, the found column is returned unchanged.
      return returnValue;
    }




    /// <summary>
    /// Create a new object from given data set
    ///
    /// </summary>
    /// <param name="obj">
    /// Appropriate data set
    /// </param>
    ///


    public MetaColumn NewMetaColumn(EF.METACOL obj)
    {
      // instanciate return object
      MetaColumn returnValue = null;

      // The EF record is wrapped as given. Cast(EF.METACOL) routes through here.
      try
      {
        // new object
        returnValue = new MetaColumn(obj);

        // fill the current state
        CurrentState = returnValue.ObjectState;

        // catch call backs
        InstallCallBacks(returnValue);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError("NewMetaColumn()", obj);


      // Null only when the constructor threw.
      return returnValue;
    }




    /// <summary>
    /// Create a new object from given data set
    ///
    /// </summary>
    /// <param name="obj">
    /// Appropriate data set.
    /// </param>
    ///

    public MetaColumn Cast(EF.METACOL obj)
    {
      // Delegates to NewMetaColumn(EF.METACOL), so the state and DetectError entry are those of
      // that overload.
      return NewMetaColumn(obj);
    }


    #endregion



    #region TORLATIX.ValvaRia.Data.EF.METAIDX (M:1) Database

    /// <summary>
    /// Get records from given parameter set
    /// </summary>
    /// <param name="criteria">
    /// WHERE part of the SQL statement.
    /// </param>
    /// <param name="orderBy">
    /// ORDER BY part of the SQL statement.
    /// </param>
    /// <param name="skip">
    /// Record count of the initial part to skip (LIMIT).
    /// </param>
    /// <param name="take">
    /// Record count reqested (LIMIT).
    /// </param>
    ///


    public EF.METAIDX[] METAIDXS
        (string criteria = "", string orderBy = "", int skip = 0, int take = 0)
    {
      // instanciate return object
      EF.METAIDX[] returnArray = null;


      // use try..catch to harvest non-excact SQL string construction
      try
      {
        // use the meta class static function
        returnArray = MetaIndex.METAIDXS
        (this.m_entity, criteria, orderBy, skip, take);

        // fill current state
        CurrentState = new ObjectState(true, returnArray.Length);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError
        ("METAIDXS()", criteria, orderBy, skip, take);


      // The count is the length of the returned array. Any failure returns null with an error
      // state.
      return returnArray;
    }




    /// <summary>
    /// Finds object by given primarykey
    ///
    /// </summary>
    /// <param name="pk">
    /// Guid as primarykey
    /// </param>
    ///


    public MetaIndex FindMetaIndexByPK(Guid pk)
    {
      // instanciate return value
      MetaIndex returnValue = null;

      // State is taken from the wrapper before callbacks are installed.
      try
      {
        // find the point ist there
        returnValue = new MetaIndex(Business.MetaIndex.FindByPK(this.m_entity, pk));

        // fill the current state
        CurrentState = returnValue.ObjectState;

        // catch call backs
        InstallCallBacks(returnValue);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError("FindMetaIndexByPK()", pk);


      // Null only when FindByPK or the wrapper constructor threw.
      return returnValue;
    }




    /// <summary>
    /// Finds object by given object Index
    ///
    /// </summary>
    /// <param name="objectIndex">
    /// ObjectIndex.
    /// </param>
    ///


    public MetaIndex FindMetaIndexByByObjectIndex(object objectIndex)
    {
      // instanciate return value
      MetaIndex returnValue = null;

      // objectIndex is typed as object and passed to FindByObjectIndex unchanged.
      try
      {
        // find the point ist there
        returnValue = new MetaIndex(Business.MetaIndex.FindByObjectIndex(this.m_entity, objectIndex));

        // fill the current state
        CurrentState = returnValue.ObjectState;

        // catch call backs
        InstallCallBacks(returnValue);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError("FindMetaIndexByObjectIndex()", objectIndex);


      // Null only when the search or the wrapper constructor threw.
      return returnValue;
    }




    /// <summary>
    /// Finds object by given objects reference
    ///
    /// </summary>
    /// <param name="objTableDir">
    /// Reference of a directory of an objects base class.
    /// </param>
    /// <param name="objRef">
    /// Reference of InspectionDetail or Observation.
    /// </param>
    /// <param name="insTableDir">
    /// Reference of a directory of an inspection detail base class.
    /// </param>
    /// <param name="insRef">
    /// Reference of InspectionDetail or Observation.
    /// </param>
    /// <param name="obsTableDir">
    /// Reference of a directory of an observations base class.
    /// </param>
    /// <param name="obsRef">
    /// Reference of InspectionDetail or Observation.
    /// </param>
    ///


    public MetaIndex FindMetaIndexByByObjectReference
        (Guid objTableDir, Guid objRef, Guid insTableDir, Guid insRef, Guid obsTableDir, Guid obsRef)
    {
      // instanciate return value
      MetaIndex returnValue = null;

      // FindByObjectReference receives the six Guids in declared order as three table-directory
      // and reference pairs: object, then inspection, then observation. Swapping a pair searches
      // the wrong references without any error.
      try
      {
        // find the point ist there
        returnValue = new MetaIndex
            (Business.MetaIndex.FindByObjectReference
            (this.m_entity, objTableDir, objRef, insTableDir, insRef, obsTableDir, obsRef));

        // fill the current state
        CurrentState = returnValue.ObjectState;

        // catch call backs
        InstallCallBacks(returnValue);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError
        ("FindMetaIndexByObjectReference()", objTableDir, objRef, insTableDir, insRef, obsTableDir, obsRef);


      // Null only when the search or the wrapper constructor threw. The DetectError arguments keep
      // the same six-value order as the search.
      return returnValue;
    }




    /// <summary>
    /// Create a new object with meta data index
    /// </summary>
    /// <param name="tableDir">
    /// Reference of the appropriate table directory.
    /// </param>
    /// <param name="objectId">
    /// Reference of the object (point, pipe ..).
    /// </param>
    /// <param name="objectIndex">
    /// Optional value for objectIndex (default is New Index).
    /// </param>
    /// <param name="seekFirst">
    /// Seek first (if so the exisiting object is returned.
    /// </param>
    ///


    public MetaIndex NewMetaIndex
        (Guid tableDir, Guid objectId, String objectIndex = "New Index", bool seekFirst = false)
    {
      // instanciate return object
      MetaIndex returnValue = null;

      try
      {
        // try to find existing object if so required
        if (seekFirst)
          returnValue = new MetaIndex(Business.MetaIndex.FindByObjectIndex(this.m_entity, objectIndex));


        // only if search has not bee successfull, e.g. object is deleted
        if (!DetectDeleted("NewMetaIndex()", returnValue))

          // new object
          returnValue = new MetaIndex(tableDir, objectId, objectIndex);


        // fill the current state
        CurrentState = returnValue.ObjectState;

        // catch call backs
        InstallCallBacks(returnValue);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError("NewMetaIndex()", tableDir, objectId, objectIndex, seekFirst);


      return returnValue;
    }




    /// <summary>
    /// Create a new object from given data set
    ///
    /// </summary>
    /// <param name="obj">
    /// Appropriate data set
    /// </param>
    ///


    public MetaIndex NewMetaIndex(EF.METAIDX obj)
    {
      // instanciate return object
      MetaIndex returnValue = null;

      // The EF record is wrapped as given. Cast(EF.METAIDX) routes through here.
      try
      {
        // new object
        returnValue = new MetaIndex(obj);

        // fill the current state
        CurrentState = returnValue.ObjectState;

        // catch call backs
        InstallCallBacks(returnValue);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError("NewMetaIndex()", obj);


      // Null only when the constructor threw.
      return returnValue;
    }




    /// <summary>
    /// Create a new object from given data set
    ///
    /// </summary>
    /// <param name="obj">
    /// Appropriate data set.
    /// </param>
    ///

    public MetaIndex Cast(EF.METAIDX obj)
    {
      // Delegates to NewMetaIndex(EF.METAIDX), so the state and DetectError entry are those of
      // that overload.
      return NewMetaIndex(obj);
    }


    #endregion



    #region TORLATIX.ValvaRia.Data.EF.METAOBJ (M:1) Database

    /// <summary>
    /// Get records from given parameter set
    /// </summary>
    /// <param name="criteria">
    /// WHERE part of the SQL statement.
    /// </param>
    /// <param name="orderBy">
    /// ORDER BY part of the SQL statement.
    /// </param>
    /// <param name="skip">
    /// Record count of the initial part to skip (LIMIT).
    /// </param>
    /// <param name="take">
    /// Record count reqested (LIMIT).
    /// </param>
    ///


    public EF.METAOBJ[] METAOBJS
        (string criteria = "", string orderBy = "", int skip = 0, int take = 0)
    {
      // instanciate return object
      EF.METAOBJ[] returnArray = null;


      // use try..catch to harvest non-excact SQL string construction
      try
      {
        // use the meta class static function
        returnArray = MetaObject.METAOBJS
        (this.m_entity, criteria, orderBy, skip, take);

        // fill current state
        CurrentState = new ObjectState(true, returnArray.Length);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError
        ("METAOBJS()", criteria, orderBy, skip, take);


      // The count is the length of the returned array. Any failure returns null with an error
      // state.
      return returnArray;
    }




    /// <summary>
    /// Finds object by given primarykey
    ///
    /// </summary>
    /// <param name="pk">
    /// Guid as primarykey
    /// </param>
    ///


    public MetaObject FindMetaObjectByPK(Guid pk)
    {
      // instanciate return value
      MetaObject returnValue = null;

      // State is taken from the wrapper before callbacks are installed.
      try
      {
        // find the point ist there
        returnValue = new MetaObject(Business.MetaObject.FindByPK(this.m_entity, pk));

        // fill the current state
        CurrentState = returnValue.ObjectState;

        // catch call backs
        InstallCallBacks(returnValue);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError("FindMetaObjectByPK()", pk);


      // Null only when FindByPK or the wrapper constructor threw.
      return returnValue;
    }




    /// <summary>
    /// Finds object by given key
    /// </summary>
    /// <param name="key">
    /// Key.
    /// </param>
    ///


    public MetaObject FindMetaObjectByByKey(String key)
    {
      // instanciate return value
      MetaObject returnValue = null;

      // The search uses key alone, the same match NewMetaObject applies when seekFirst is set.
      try
      {
        // find the point ist there
        returnValue = new MetaObject(Business.MetaObject.FindByKey(this.m_entity, key));

        // fill the current state
        CurrentState = returnValue.ObjectState;

        // catch call backs
        InstallCallBacks(returnValue);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError("FindMetaObjectByByKey()", key);


      // Null only when the search or the wrapper constructor threw.
      return returnValue;
    }




    /// <summary>
    /// Finds object by given key
    /// </summary>
    /// <param name="project">
    /// The reference to the project.
    /// </param>
    /// <param name="key">
    /// Key.
    /// </param>
    ///


    public MetaObject FindMetaObjectByByProjectAndKey(Guid project, String key)
    {
      // instanciate return value
      MetaObject returnValue = null;

      // Unlike the key-only search, this one also restricts the match to the given project.
      try
      {
        // find the point ist there
        returnValue = new MetaObject(Business.MetaObject.FindByProjectAndKey(this.m_entity, project, key));

        // fill the current state
        CurrentState = returnValue.ObjectState;

        // catch call backs
        InstallCallBacks(returnValue);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError("FindMetaObjectByByProjectAndKey()", project, key);


      // Null only when the search or the wrapper constructor threw.
      return returnValue;
    }




    /// <summary>
    /// Create a new object with directory data
    /// </summary>
    /// <param name="primaryKey">
    /// The primary key.
    /// </param>
    /// <param name="projectId">
    /// The reference to the project.
    /// </param>
    /// <param name="key">
    /// Optional value for key, default is New Object.
    /// </param>
    /// <param name="seekFirst">
    /// Seek first (if so the exisiting object is returned.
    /// </param>
    ///


    public MetaObject NewMetaObject
        (Guid primaryKey, Guid projectId, String key = "New Object", bool seekFirst = false)
    {
      // instanciate return object
      MetaObject returnValue = null;

      // The seek matches on key alone. primaryKey and projectId are used only when DetectDeleted
      // returns false and a new MetaObject is built, so a found object may belong to another
      // project than projectId.
      try
      {
        // try to find existing object if so required
        if (seekFirst)
          returnValue = new MetaObject(Business.MetaObject.FindByKey(this.m_entity, key));


        // only if search has not bee successfull, e.g. object is deleted
        if (!DetectDeleted("NewMetaObject()", returnValue))

          // new object
          returnValue = new MetaObject(primaryKey, projectId, key);


        // fill the current state
        CurrentState = returnValue.ObjectState;

        // catch call backs
        InstallCallBacks(returnValue);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError("NewMetaObject()", primaryKey, projectId, key, seekFirst);


      // When DetectDeleted returns true, the found object is returned with its own primary key and
      // project.
      return returnValue;
    }




    /// <summary>
    /// Create a new object from given data set
    ///
    /// </summary>
    /// <param name="obj">
    /// Appropriate data set
    /// </param>
    ///


    public MetaObject NewMetaObject(EF.METAOBJ obj)
    {
      // instanciate return object
      MetaObject returnValue = null;

      // The EF record is wrapped as given. Cast(EF.METAOBJ) routes through here.
      try
      {
        // new object
        returnValue = new MetaObject(obj);

        // fill the current state
        CurrentState = returnValue.ObjectState;

        // catch call backs
        InstallCallBacks(returnValue);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError("NewMetaObject()", obj);


      // Null only when the constructor threw.
      return returnValue;
    }




    /// <summary>
    /// Create a new object from given data set
    ///
    /// </summary>
    /// <param name="obj">
    /// Appropriate data set.
    /// </param>
    ///

    public MetaObject Cast(EF.METAOBJ obj)
    {
      // Delegates to NewMetaObject(EF.METAOBJ), so the state and DetectError entry are those of
      // that overload.
      return NewMetaObject(obj);
    }


    #endregion



    #region TORLATIX.ValvaRia.Data.EF.METACLASS (M:1) Database

    /// <summary>
    /// Get records from given parameter set
    /// </summary>
    /// <param name="criteria">
    /// WHERE part of the SQL statement.
    /// </param>
    /// <param name="orderBy">
    /// ORDER BY part of the SQL statement.
    /// </param>
    /// <param name="skip">
    /// Record count of the initial part to skip (LIMIT).
    /// </param>
    /// <param name="take">
    /// Record count reqested (LIMIT).
    /// </param>
    ///


    public EF.METACLASS[] METACLASSS
        (string criteria = "", string orderBy = "", int skip = 0, int take = 0)
    {
      // instanciate return object
      EF.METACLASS[] returnArray = null;


      // use try..catch to harvest non-excact SQL string construction
      try
      {
        // use the meta class static function
        returnArray = MetaClass.METACLASSS
        (this.m_entity, criteria, orderBy, skip, take);

        // fill current state
        CurrentState = new ObjectState(true, returnArray.Length);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError
        ("METACLASSS()", criteria, orderBy, skip, take);


      // The count is the length of the returned array. Any failure returns null with an error
      // state.
      return returnArray;
    }




    /// <summary>
    /// Finds object by given primarykey
    ///
    /// </summary>
    /// <param name="pk">
    /// Guid as primarykey
    /// </param>
    ///


    public MetaClass FindMetaClassByPK(Guid pk)
    {
      // instanciate return value
      MetaClass returnValue = null;

      // State is taken from the wrapper before callbacks are installed.
      try
      {
        // find the point ist there
        returnValue = new MetaClass(Business.MetaClass.FindByPK(this.m_entity, pk));

        // fill the current state
        CurrentState = returnValue.ObjectState;

        // catch call backs
        InstallCallBacks(returnValue);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError("FindMetaClassByPK()", pk);


      // Null only when FindByPK or the wrapper constructor threw.
      return returnValue;
    }




    /// <summary>
    /// Finds object by given key and Class or Type
    ///
    /// </summary>
    /// <param name="key">
    ///  Key of the meta class.
    /// </param>
    /// <param name="type">
    ///Type  of the meta class.
    /// </param>
    ///


    public MetaClass FindMetaClassByKeyAndOrType(String key, String type)
    {
      // instanciate return value
      MetaClass returnValue = null;

      // key and type go to the search unchanged, including null or empty values.
      try
      {
        // find the point ist there
        returnValue = new MetaClass(Business.MetaClass.FindByKeyAndOrType(this.m_entity, key, type));

        // fill the current state
        CurrentState = returnValue.ObjectState;

        // catch call backs
        InstallCallBacks(returnValue);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError("FindMetaClassByKeyAndOrType()", key, type);


      // Null only when the search or the wrapper constructor threw.
      return returnValue;
    }




    /// <summary>
    /// Finds object by given Class or Key and Type or Template
    ///
    /// </summary>
    /// <param name="template">
    ///Template  of the meta class.
    /// </param>
    /// <param name="key">
    ///  Key of the meta class.
    /// </param>
    /// <param name="type">
    ///Type  of the meta class.
    /// </param>
    ///


    public MetaClass FindMetaClassByTemplateAndKeyAndOrType(Guid template, String key, String type)
    {
      // instanciate return value
      MetaClass returnValue = null;

      // NewMetaClass with a template uses this same search when seekFirst is set.
      try
      {
        // find the point ist there
        returnValue = new MetaClass(Business.MetaClass.FindByTemplateAndKeyAndOrType(this.m_entity, template, key, type));

        // fill the current state
        CurrentState = returnValue.ObjectState;

        // catch call backs
        InstallCallBacks(returnValue);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError("FindMetaClassByTemplateAndKeyAndOrType()", template, key, type);


      // Null only when the search or the wrapper constructor threw.
      return returnValue;
    }




    /// <summary>
    /// Create a new object from given data
    /// </summary>
    /// <param name="key">
    ///  Key of the meta class. Optional parameter is set to <b>New Class</b> as default value
    /// </param>
    /// <param name="type">
    ///Type  of the meta class. Optional parameter is set to <b>UKN</b> as default value
    /// </param>
    /// <param name="number">
    /// Number  of the meta class. Optional parameter is set to <b>0</b> as default value
    /// </param>
    ///


    public MetaClass NewMetaClass(String key = "New Class", String type = "UKN", decimal number = 0)
    {
      // instanciate return object
      MetaClass returnValue = null;

      // Calling NewMetaClass() with no arguments resolves to this overload, because the template
      // overload needs a Guid. Passing only strings also lands here, so no template is set and no
      // seek is done.
      try
      {
        // new object
        returnValue = new MetaClass(key, type, number);

        // fill the current state
        CurrentState = returnValue.ObjectState;

        // catch call backs
        InstallCallBacks(returnValue);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError("NewMetaClass()", key, type, number);


      // Null only when the constructor or InstallCallBacks threw before assignment.
      return returnValue;
    }




    /// <summary>
    /// Create a new object with sub-class values
    /// </summary>
    /// <param name="template">
    /// Template  of the meta class.
    /// </param>
    /// <param name="key">
    /// Optional value for sub class key, default is New Class.
    /// </param>
    /// <param name="type">
    /// Optional value for sub class type, default is UKN.
    /// </param>
    /// <param name="number">
    /// Optional value for sub class number, default is 0.
    /// </param>
    /// <param name="seekFirst">
    /// Seek first (if so the exisiting class is returned.
    /// </param>
    ///


    public MetaClass NewMetaClass
        (Guid template, String key = "New Class", String type = "UKN", decimal number = 0, bool seekFirst = false)
    {
      // instanciate return object
      MetaClass returnValue = null;

      // The seek matches template, key and type. number is applied only to a newly built class, so
      // a class that is found keeps its own number whatever value is passed here.
      try
      {
        // try to find existing object if so required
        if (seekFirst)
          returnValue = new MetaClass(Business.MetaClass.FindByTemplateAndKeyAndOrType(this.m_entity, template, key, type));


        // only if search has not bee successfull, e.g. object is deleted
        if (!DetectDeleted("NewMetaClass()", returnValue))

          // new object
          returnValue = new MetaClass(template, key, type, number);


        // fill the current state
        CurrentState = returnValue.ObjectState;

        // catch call backs
        InstallCallBacks(returnValue);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError("NewMetaClass()", template, key, type, number, seekFirst);


      // When DetectDeleted returns true, the found class is returned without a new object being
      // built.
      return returnValue;
    }




    /// <summary>
    /// Create a new object from given data set
    ///
    /// </summary>
    /// <param name="obj">
    /// Appropriate data set
    /// </param>
    ///


    public MetaClass NewMetaClass(EF.METACLASS obj)
    {
      // instanciate return object
      MetaClass returnValue = null;

      // The EF record is wrapped as given. Cast(EF.METACLASS) routes through here.
      try
      {
        // new object
        returnValue = new MetaClass(obj);

        // fill the current state
        CurrentState = returnValue.ObjectState;

        // catch call backs
        InstallCallBacks(returnValue);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError("NewMetaClass()", obj);


      // Null only when the constructor threw.
      return returnValue;
    }




    /// <summary>
    /// Create a new object with data
    /// </summary>
    /// <param name="key">
    ///  Key of the meta class. Optional parameter is set to <b>New Class</b> as default value
    /// </param>
    /// <param name="type">
    ///Type  of the meta class. Optional parameter is set to <b>UKN</b> as default value
    /// </param>
    /// <param name="number">
    /// Number  of the meta class. Optional parameter is set to <b>0</b> as default value
    /// </param>
    /// <param name="template">
    ///The reference to the template
    /// </param>
    /// <param name="seekFirst">
    /// Finds any similar key of the given parameters, aborts the creation and returns the existing one.
    /// </param>
    ///


    private MetaClass NewMetaClass
        (String key, String type, decimal number, Guid template, bool seekFirst)
    {
      // instanciate return object
      return NewMetaClass(template, key, type, number, seekFirst);
    }




    /// <summary>
    /// Create a new object from given data set
    ///
    /// </summary>
    /// <param name="obj">
    /// Appropriate data set.
    /// </param>
    ///

    public MetaClass Cast(EF.METACLASS obj)
    {
      // Delegates to NewMetaClass(EF.METACLASS), so the state and DetectError entry are those of
      // that overload.
      return NewMetaClass(obj);
    }


    #endregion



    #region TORLATIX.ValvaRia.Data.EF.METATRASH (M:1) Database

    /// <summary>
    /// Get records from given parameter set
    /// </summary>
    /// <param name="criteria">
    /// WHERE part of the SQL statement.
    /// </param>
    /// <param name="orderBy">
    /// ORDER BY part of the SQL statement.
    /// </param>
    /// <param name="skip">
    /// Record count of the initial part to skip (LIMIT).
    /// </param>
    /// <param name="take">
    /// Record count reqested (LIMIT).
    /// </param>
    ///


    public EF.METATRASH[] METATRASHS
        (string criteria = "", string orderBy = "", int skip = 0, int take = 0)
    {
      // instanciate return object
      EF.METATRASH[] returnArray = null;


      // use try..catch to harvest non-excact SQL string construction
      try
      {
        // use the meta class static function
        returnArray = MetaTrash.METATRASHS
        (this.m_entity, criteria, orderBy, skip, take);

        // fill current state
        CurrentState = new ObjectState(true, returnArray.Length);
      }
      catch (Exception err) { CurrentState = new ObjectState(err); }


      // check if there is an error - the this returns null
      DetectError
        ("METATRASHS()", criteria, orderBy, skip, take);


      // This region only queries. The count is the length of the returned array, and any failure
      // returns null with an error state.
      return returnArray;
    }


    #endregion


  }
}
