/*
 * Collects SQL text in one public string and finishes it before handing it out. A QueryBuilder is
 * created with a query kind, a database kind and an SQL kind. Its many from... properties each
 * return a new companion object bound to this builder, while LBracket and RBracket append
 * parentheses directly; all of them return objects, so calls can be chained. Complete must run
 * before ToString: it trims the text, then either drops one trailing comma or, for query kind 2,
 * adds a closing bracket, and marks the builder as completed. All state sits in public fields, so
 * anything holding the builder, including the companion objects that receive it, can read or
 * change it between calls.
 */
using System;
using System.Data.SqlServerCe;

using TORLATIX.Data;
using System.ComponentModel; 

namespace TORLATIX.ValvaRia.Business
{
  /// <summary>
  /// The DefaultProperty attribute from System.ComponentModel is metadata for designer tools and
  /// has no effect on how the text is built. Instances keep mutable state in public fields, and
  /// there is no locking around the string appends below.
  /// </summary>
  [DefaultProperty("ToString")]
  public class QueryBuilder
  {
    public const int STDSQL = 0;
    public const int ESQL = 1;

    /// <summary>
    /// Chooses how Complete finishes the text: the value 2 appends a closing bracket, and every
    /// other value, 3 included, strips one trailing comma. The constructor accepts any int without
    /// a range check.
    /// </summary>
    public int              m_queryType;
    /// <summary>
    /// Both m_databaseType and m_sqlType are stored by the constructor exactly as passed, and no
    /// member of this class reads them, so changing either one changes nothing that Complete or
    /// ToString produce.
    /// </summary>
    public DatabaseType     m_databaseType;
    public int              m_sqlType;
    /// <summary>
    /// Starts as false, the default for bool. Only Complete writes it, and only to true; no member
    /// here sets it back to false. Once it is true, ToString returns m_sqlString as it stands,
    /// including anything appended after Complete ran.
    /// </summary>
    public bool             m_completed;
    /// <summary>
    /// The constructor does not set this, so it is null until something appends to it or assigns
    /// it. Appending with += treats null as empty, so a first LBracket gives "(". Complete,
    /// however, calls Trim on it and throws a NullReferenceException if it is still null.
    /// </summary>
    public string           m_sqlString;

    /// <summary>
    /// Each of these properties, from this one down to fromWEBTOKEN, builds a new object on every
    /// read and passes this builder to that object's constructor. Two reads therefore return two
    /// separate instances that share one builder. The empty setter accepts and discards any
    /// assigned value, so an assignment compiles but leaves the builder unchanged.
    /// </summary>
    public QBASECODE        fromBASECODE    { get { return new QBASECODE(this);    } set {}}
    public QCATALOG         fromCATALOG     { get { return new QCATALOG(this);     } set {}}
    public QCATDIR          fromCATDIR      { get { return new QCATDIR(this);      } set {}}
    public QCATLOG          fromCATLOG      { get { return new QCATLOG(this);      } set {}}
    public QCATPRO          fromCATPRO      { get { return new QCATPRO(this);      } set {}}
    public QCATTRASH        fromCATTRASH    { get { return new QCATTRASH(this);    } set {}}
    public QCATUX           fromCATUX       { get { return new QCATUX(this);       } set {}}
    public QCATVER          fromCATVER      { get { return new QCATVER(this);      } set {}}
    public QCHAREXT         fromCHAREXT     { get { return new QCHAREXT(this);     } set {}}
    public QCLASS           fromCLASS       { get { return new QCLASS(this);       } set {}}
    public QCLX             fromCLX         { get { return new QCLX(this);         } set {}}
    public QCOL             fromCOL         { get { return new QCOL(this);         } set {}}
    public QCOLT            fromCOLT        { get { return new QCOLT(this);        } set {}}
    public QCONTACT         fromCONTACT     { get { return new QCONTACT(this);     } set {}}
    public QCOSTPOS         fromCOSTPOS     { get { return new QCOSTPOS(this);     } set {}}
    public QCPX             fromCPX         { get { return new QCPX(this);         } set {}}
    public QCR              fromCR          { get { return new QCR(this);          } set {}}
    public QCT              fromCT          { get { return new QCT(this);          } set {}}
    public QDAT             fromDAT         { get { return new QDAT(this);         } set {}}
    public QDIRECTORY       fromDIRECTORY   { get { return new QDIRECTORY(this);   } set {}}
    public QDOCU            fromDOCU        { get { return new QDOCU(this);        } set {}}
    public QDOCUX           fromDOCUX       { get { return new QDOCUX(this);       } set {}}
    public QEQFUNC          fromEQFUNC      { get { return new QEQFUNC(this);      } set {}}
    public QEQINTX          fromEQINTX      { get { return new QEQINTX(this);      } set {}}
    public QEQOPX           fromEQOPX       { get { return new QEQOPX(this);       } set {}}
    public QEQSENS          fromEQSENS      { get { return new QEQSENS(this);      } set {}}
    public QEQSPSX          fromEQSPSX      { get { return new QEQSPSX(this);      } set {}}
    public QEQUIPMENT       fromEQUIPMENT   { get { return new QEQUIPMENT(this);   } set {}}
    public QEXPDEF          fromEXPDEF      { get { return new QEXPDEF(this);      } set {}}
    public QGEOOBJ          fromGEOOBJ      { get { return new QGEOOBJ(this);      } set {}}
    public QGEOOBJX         fromGEOOBJX     { get { return new QGEOOBJX(this);     } set {}}
    public QHOSTDIR         fromHOSTDIR     { get { return new QHOSTDIR(this);     } set {}}
    public QHOSTUX          fromHOSTUX      { get { return new QHOSTUX(this);      } set {}}
    public QINI             fromINI         { get { return new QINI(this);         } set {}}
    public QINTERFACE       fromINTERFACE   { get { return new QINTERFACE(this);   } set {}}
    public QJOB             fromJOB         { get { return new QJOB(this);         } set {}}
    public QJOBINVOICE      fromJOBINVOICE  { get { return new QJOBINVOICE(this);  } set {}}
    public QJOBINVPOS       fromJOBINVPOS   { get { return new QJOBINVPOS(this);   } set {}}
    public QJOBPOS          fromJOBPOS      { get { return new QJOBPOS(this);      } set {}}
    public QJOBPOSATTR      fromJOBPOSATTR  { get { return new QJOBPOSATTR(this);  } set {}}
    public QJOBPOSEXT       fromJOBPOSEXT   { get { return new QJOBPOSEXT(this);   } set {}}
    public QJOBPROX         fromJOBPROX     { get { return new QJOBPROX(this);     } set {}}
    public QJOBPX           fromJOBPX       { get { return new QJOBPX(this);       } set {}}
    public QJOBREPORT       fromJOBREPORT   { get { return new QJOBREPORT(this);   } set {}}
    public QJOBREPPOS       fromJOBREPPOS   { get { return new QJOBREPPOS(this);   } set {}}
    public QJOBVAR          fromJOBVAR      { get { return new QJOBVAR(this);      } set {}}
    public QLANG            fromLANG        { get { return new QLANG(this);        } set {}}
    public QLC              fromLC          { get { return new QLC(this);          } set {}}
    public QLEG             fromLEG         { get { return new QLEG(this);         } set {}}
    public QLIST            fromLIST        { get { return new QLIST(this);        } set {}}
    public QLOCATION        fromLOCATION    { get { return new QLOCATION(this);    } set {}}
    public QLS              fromLS       { get { return new QLS(this);       } set {}}
    public QLSC             fromLSC         { get { return new QLSC(this);         } set {}}
    public QLSHIST          fromLSHIST      { get { return new QLSHIST(this);      } set {}}
    public QLSINSP          fromLSINSP      { get { return new QLSINSP(this);      } set {}}
    public QLSMES           fromLSMES       { get { return new QLSMES(this);       } set {}}
    public QLSMP            fromLSMP        { get { return new QLSMP(this);        } set {}}
    public QLSOBS           fromLSOBS       { get { return new QLSOBS(this);       } set {}}
    public QLSOBSMM         fromLSOBSMM     { get { return new QLSOBSMM(this);     } set {}}
    public QLSOBSSTAT       fromLSOBSSTAT   { get { return new QLSOBSSTAT(this);   } set {}}
    public QLSPX            fromLSPX        { get { return new QLSPX(this);        } set {}}
    public QLSREP           fromLSREP       { get { return new QLSREP(this);       } set {}}
    public QLSSOC           fromLSSOC       { get { return new QLSSOC(this);       } set {}}
    public QLSSTAT          fromLSSTAT      { get { return new QLSSTAT(this);      } set {}}
    public QLSSUBX          fromLSSUBX      { get { return new QLSSUBX(this);      } set {}}
    public QLSUDC           fromLSUDC       { get { return new QLSUDC(this);       } set {}}
    public QLSUDF           fromLSUDF       { get { return new QLSUDF(this);       } set {}}
    public QLSUDV           fromLSUDV       { get { return new QLSUDV(this);       } set {}}
    public QMANDATOR        fromMANDATOR    { get { return new QMANDATOR(this);    } set {}}
    public QMDOCU           fromMDOCU       { get { return new QMDOCU(this);       } set {}}
    public QMETACLASS       fromMETACLASS   { get { return new QMETACLASS(this);   } set {}}
    public QMETACOL         fromMETACOL     { get { return new QMETACOL(this);     } set {}}
    public QMETADIR         fromMETADIR     { get { return new QMETADIR(this);     } set {}}
    public QMETAIDX         fromMETAIDX     { get { return new QMETAIDX(this);     } set {}}
    public QMETALOG         fromMETALOG     { get { return new QMETALOG(this);     } set {}}
    public QMETAOBJ         fromMETAOBJ     { get { return new QMETAOBJ(this);     } set {}}
    public QMETATRASH       fromMETATRASH   { get { return new QMETATRASH(this);   } set {}}
    public QMETAUX          fromMETAUX      { get { return new QMETAUX(this);      } set {}}
    public QMETAVER         fromMETAVER     { get { return new QMETAVER(this);     } set {}}
    public QMETHODGROUP     fromMETHODGROUP { get { return new QMETHODGROUP(this); } set {}}
    public QMGMGX           fromMGMGX       { get { return new QMGMGX(this);       } set {}}
    public QMGSMX           fromMGSMX       { get { return new QMGSMX(this);       } set {}}
    public QMLSUDC          fromMLSUDC      { get { return new QMLSUDC(this);      } set {}}
    public QMLSUDF          fromMLSUDF      { get { return new QMLSUDF(this);      } set {}}
    public QMNODUDC         fromMNODUDC     { get { return new QMNODUDC(this);     } set {}}
    public QMNODUDF         fromMNODUDF     { get { return new QMNODUDF(this);     } set {}}
    public QMSECUDC         fromMSECUDC     { get { return new QMSECUDC(this);     } set {}}
    public QMSECUDF         fromMSECUDF     { get { return new QMSECUDF(this);     } set {}}
    public QNODATTR         fromNODATTR     { get { return new QNODATTR(this);     } set {}}
    public QNODBLDG         fromNODBLDG     { get { return new QNODBLDG(this);     } set {}}
    public QNODCOVER        fromNODCOVER    { get { return new QNODCOVER(this);    } set {}}
    public QNODE            fromNODE        { get { return new QNODE(this);        } set {}}
    public QNODENTRY        fromNODENTRY    { get { return new QNODENTRY(this);    } set {}}
    public QNODHIST         fromNODHIST     { get { return new QNODHIST(this);     } set {}}
    public QNODINSP         fromNODINSP     { get { return new QNODINSP(this);     } set {}}
    public QNODMES          fromNODMES      { get { return new QNODMES(this);      } set {}}
    public QNODMP           fromNODMP       { get { return new QNODMP(this);       } set {}}
    public QNODOBS          fromNODOBS      { get { return new QNODOBS(this);      } set {}}
    public QNODOBSMM        fromNODOBSMM    { get { return new QNODOBSMM(this);    } set {}}
    public QNODOBSSTAT      fromNODOBSSTAT  { get { return new QNODOBSSTAT(this);  } set {}}
    public QNODPART         fromNODPART     { get { return new QNODPART(this);     } set {}}
    public QNODPX           fromNODPX       { get { return new QNODPX(this);       } set {}}
    public QNODREP          fromNODREP      { get { return new QNODREP(this);      } set {}}
    public QNODSOC          fromNODSOC      { get { return new QNODSOC(this);      } set {}}
    public QNODSTAT         fromNODSTAT     { get { return new QNODSTAT(this);     } set {}}
    public QNODSUBX         fromNODSUBX     { get { return new QNODSUBX(this);     } set {}}
    public QNODUDC          fromNODUDC      { get { return new QNODUDC(this);      } set {}}
    public QNODUDF          fromNODUDF      { get { return new QNODUDF(this);      } set {}}
    public QNODUDV          fromNODUDV      { get { return new QNODUDV(this);      } set {}}
    public QOBJCLASS        fromOBJCLASS    { get { return new QOBJCLASS(this);    } set {}}
    public QOBJFUNC         fromOBJFUNC     { get { return new QOBJFUNC(this);     } set {}}
    public QOBJSUBCLASS     fromOBJSUBCLASS { get { return new QOBJSUBCLASS(this); } set {}}
    public QOPERATOR        fromOPERATOR    { get { return new QOPERATOR(this);    } set {}}
    public QOPFUNC          fromOPFUNC      { get { return new QOPFUNC(this);      } set {}}
    public QPACKER          fromPACKER      { get { return new QPACKER(this);      } set {}}
    public QPARAM           fromPARAM       { get { return new QPARAM(this);       } set {}}
    public QPARAMX          fromPARAMX      { get { return new QPARAMX(this);      } set {}}
    public QPARTFUNC        fromPARTFUNC    { get { return new QPARTFUNC(this);    } set {}}
    public QPARTHIST        fromPARTHIST    { get { return new QPARTHIST(this);    } set {}}
    public QPARTICIPANT     fromPARTICIPANT { get { return new QPARTICIPANT(this); } set {}}
    public QPITSTD          fromPITSTD      { get { return new QPITSTD(this);      } set {}}
    public QPOINT           fromPOINT       { get { return new QPOINT(this);       } set {}}
    public QPOLYLINE        fromPOLYLINE    { get { return new QPOLYLINE(this);    } set {}}
    public QPROCESS         fromPROCESS     { get { return new QPROCESS(this);     } set {}}
    public QPROGRAM         fromPROGRAM     { get { return new QPROGRAM(this);     } set {}}
    public QPROGVIEW        fromPROGVIEW    { get { return new QPROGVIEW(this);    } set {}}
    public QPROJDIR         fromPROJDIR     { get { return new QPROJDIR(this);     } set {}}
    public QPROJECT         fromPROJECT     { get { return new QPROJECT(this);     } set {}}
    public QPROJECTPX       fromPROJECTPX   { get { return new QPROJECTPX(this);   } set {}}
    public QPROJHIST        fromPROJHIST    { get { return new QPROJHIST(this);    } set {}}
    public QPROJUX          fromPROJUX      { get { return new QPROJUX(this);      } set {}}
    public QPROPERTY        fromPROPERTY    { get { return new QPROPERTY(this);    } set {}}
    public QPROPX           fromPROPX       { get { return new QPROPX(this);       } set {}}
    public QPT              fromPT          { get { return new QPT(this);          } set {}}
    public QRATING          fromRATING      { get { return new QRATING(this);      } set {}}
    public QRATOBJ          fromRATOBJ      { get { return new QRATOBJ(this);      } set {}}
    public QRATOVR          fromRATOVR      { get { return new QRATOVR(this);      } set {}}
    public QRATPARAM        fromRATPARAM    { get { return new QRATPARAM(this);    } set {}}
    public QSECATTR         fromSECATTR     { get { return new QSECATTR(this);     } set {}}
    public QSECHIST         fromSECHIST     { get { return new QSECHIST(this);     } set {}}
    public QSECINSP         fromSECINSP     { get { return new QSECINSP(this);     } set {}}
    public QSECMES          fromSECMES      { get { return new QSECMES(this);      } set {}}
    public QSECMP           fromSECMP       { get { return new QSECMP(this);       } set {}}
    public QSECOBS          fromSECOBS      { get { return new QSECOBS(this);      } set {}}
    public QSECOBSMM        fromSECOBSMM    { get { return new QSECOBSMM(this);    } set {}}
    public QSECOBSSTAT      fromSECOBSSTAT  { get { return new QSECOBSSTAT(this);  } set {}}
    public QSECPX           fromSECPX       { get { return new QSECPX(this);       } set {}}
    public QSECREP          fromSECREP      { get { return new QSECREP(this);      } set {}}
    public QSECSOC          fromSECSOC      { get { return new QSECSOC(this);      } set {}}
    public QSECSTAT         fromSECSTAT     { get { return new QSECSTAT(this);     } set {}}
    public QSECSUBX         fromSECSUBX     { get { return new QSECSUBX(this);     } set {}}
    public QSECTION         fromSECTION     { get { return new QSECTION(this);     } set {}}
    public QSECUDC          fromSECUDC      { get { return new QSECUDC(this);      } set {}}
    public QSECUDF          fromSECUDF      { get { return new QSECUDF(this);      } set {}}
    public QSECUDV          fromSECUDV      { get { return new QSECUDV(this);      } set {}}
    public QSINGLEMETHOD    fromSINGLEMETHOD{ get { return new QSINGLEMETHOD(this);} set {}}
    public QSMCPX           fromSMCPX       { get { return new QSMCPX(this);       } set {}}
    public QSMDGX           fromSMDGX       { get { return new QSMDGX(this);       } set {}}
    public QSUBSCRIPTION    fromSUBSCRIPTION{ get { return new QSUBSCRIPTION(this);} set {}}
    public QSUBUSERX        fromSUBUSERX    { get { return new QSUBUSERX(this);    } set {}}
    public QSYSCLASS        fromSYSCLASS    { get { return new QSYSCLASS(this);    } set {}}
    public QSYSCOL          fromSYSCOL      { get { return new QSYSCOL(this);      } set {}}
    public QSYSCTX          fromSYSCTX      { get { return new QSYSCTX(this);      } set {}}
    public QSYSDAT          fromSYSDAT      { get { return new QSYSDAT(this);      } set {}}
    public QSYSLIST         fromSYSLIST     { get { return new QSYSLIST(this);     } set {}}
    public QSYSLOG          fromSYSLOG      { get { return new QSYSLOG(this);      } set {}}
    public QSYSSYMBOL       fromSYSSYMBOL   { get { return new QSYSSYMBOL(this);   } set {}}
    public QSYSTPL          fromSYSTPL      { get { return new QSYSTPL(this);      } set {}}
    public QSYSTRASH        fromSYSTRASH    { get { return new QSYSTRASH(this);    } set {}}
    public QSYSVAR          fromSYSVAR      { get { return new QSYSVAR(this);      } set {}}
    public QSYSVER          fromSYSVER      { get { return new QSYSVER(this);      } set {}}
    public QTABLEDIR        fromTABLEDIR    { get { return new QTABLEDIR(this);    } set {}}
    public QTAPX            fromTAPX        { get { return new QTAPX(this);        } set {}}
    public QTECHASST        fromTECHASST    { get { return new QTECHASST(this);    } set {}}
    public QTOFP            fromTOFP        { get { return new QTOFP(this);        } set {}}
    public QTYPE            fromTYPE        { get { return new QTYPE(this);        } set {}}
    public QUGRIGHTS        fromUGRIGHTS    { get { return new QUGRIGHTS(this);    } set {}}
    public QUGROUP          fromUGROUP      { get { return new QUGROUP(this);      } set {}}
    public QUSER            fromUSER        { get { return new QUSER(this);        } set {}}
    public QUSRCLASS        fromUSRCLASS    { get { return new QUSRCLASS(this);    } set {}}
    public QUSRCOL          fromUSRCOL      { get { return new QUSRCOL(this);      } set {}}
    public QUSRLIST         fromUSRLIST     { get { return new QUSRLIST(this);     } set {}}
    public QUSRLOG          fromUSRLOG      { get { return new QUSRLOG(this);      } set {}}
    public QUSRSYMBOL       fromUSRSYMBOL   { get { return new QUSRSYMBOL(this);   } set {}}
    public QUSRTPL          fromUSRTPL      { get { return new QUSRTPL(this);      } set {}}
    public QUSRTRASH        fromUSRTRASH    { get { return new QUSRTRASH(this);    } set {}}
    public QUSRVAR          fromUSRVAR      { get { return new QUSRVAR(this);      } set {}}
    public QUSRVER          fromUSRVER      { get { return new QUSRVER(this);      } set {}}
    public QVXBUILD         fromVXBUILD     { get { return new QVXBUILD(this);     } set {}}
    public QVXCFG           fromVXCFG       { get { return new QVXCFG(this);       } set {}}
    public QVXCOLUMN        fromVXCOLUMN    { get { return new QVXCOLUMN(this);    } set {}}
    public QVXCONSTRAINT    fromVXCONSTRAINT{ get { return new QVXCONSTRAINT(this);} set {}}
    public QVXDT            fromVXDT        { get { return new QVXDT(this);        } set {}}
    public QVXTABLE         fromVXTABLE     { get { return new QVXTABLE(this);     } set {}}
    public QVXVERSION       fromVXVERSION   { get { return new QVXVERSION(this);   } set {}}
    public QWEBSPOOL        fromWEBSPOOL    { get { return new QWEBSPOOL(this);    } set {}}
    public QWEBTOKEN        fromWEBTOKEN    { get { return new QWEBTOKEN(this);    } set {}}

    /// <summary>
    /// Leaves m_sqlString null and m_completed false, so text has to reach m_sqlString before
    /// Complete is called. For example, new QueryBuilder(2, type, STDSQL) stores 2, the given
    /// database type and 0, and sets nothing else.
    /// </summary>
    public QueryBuilder(int queryType, DatabaseType databaseType, int sqlType)
    {
      m_queryType = queryType;
      m_databaseType = databaseType;
      m_sqlType = sqlType;
    }

    /// <summary>
    /// Returns the same instance instead of a copy, so a caller can write Complete().ToString() in
    /// one expression. The builder is changed in place, so calling Complete again works on text
    /// that has already been finished.
    /// </summary>
    public QueryBuilder Complete()
    {
      // Trimming comes first, so a comma followed by spaces still counts as trailing. For example,
      // "a, b, " becomes "a, b," here, and the comma check below then gives "a, b". Leading
      // whitespace is removed as well.
      m_sqlString = m_sqlString.Trim();

      // The branch for kind 3 and the final else have the same body, so among all query kinds only
      // 2 is handled differently.
      if (m_queryType == 3)
      {
        // Removes at most one comma: "a,," becomes "a,". Without this step, a list built by
        // appending items each followed by a comma would end in a comma.
        if (m_sqlString.EndsWith(","))
          m_sqlString = m_sqlString.Substring(0, m_sqlString.Length - 1);
      }
      else if (m_queryType == 2)
      {
        // Kind 2 strips no comma, so "IN (1, 2" becomes "IN (1, 2)" and "IN (1, 2," becomes "IN
        // (1, 2,)". Every call to Complete appends one more bracket, so calling it twice on a kind
        // 2 builder leaves two closing brackets.
        m_sqlString += ")";
      }
      else
      {
        if (m_sqlString.EndsWith(","))
          m_sqlString = m_sqlString.Substring(0, m_sqlString.Length - 1);
      }
      // Set only after the text has been adjusted. If Trim throws on a null string, the flag stays
      // false and ToString keeps refusing.
      m_completed = true;
      
      return this;        
    }

    /// <summary>
    /// Reading this property changes the builder. Each get appends "(" and returns the same
    /// builder, so qb.LBracket.LBracket adds "((" . Because the change happens inside a getter, any
    /// read appends, including one made by a tool that evaluates properties, such as a debugger
    /// watch. The empty setter ignores assigned values.
    /// </summary>
    public QueryBuilder LBracket
    {
      get
      {
        // If m_sqlString is still null, concatenation treats it as empty and the result is "(".
        m_sqlString += "(";
        return this;
      }
      set
      {
      }
    }

    /// <summary>
    /// Works like LBracket but appends ")". No count of open and closed brackets is kept, so the
    /// caller must balance them. For a kind 2 builder, Complete adds one more ")" of its own, which
    /// the caller has to allow for.
    /// </summary>
    public QueryBuilder RBracket
    {
      get
      {
        m_sqlString += ")";
        return this;
      }
      set
      {
      }
    }

    /// <summary>
    /// Overrides object.ToString, so a call through an object reference, string interpolation or
    /// string.Format also returns the SQL text. The check runs however the call is made.
    /// </summary>
    public override string ToString()
    {
      // ToString refuses to return text until Complete has set the flag. It throws a plain
      // System.Exception, not a more specific type, so a caller who wants to catch it must catch
      // Exception. The message text is in German.
      if (!m_completed)
        throw new Exception("Der QueryBuilder ist nicht abgeschlossen worden...");
      
      // Returns the current text without changing it. Because strings are immutable, later appends
      // to m_sqlString replace the field's value and do not alter a string already returned.
      return m_sqlString;
    }
  }
}
