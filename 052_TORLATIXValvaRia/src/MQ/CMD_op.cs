namespace TORLATIX.ValvaRia.MQ;

public enum CMD_op
{
    /// <summary>
    /// The first member is 0, so an unset command reads as unknown. Numbers follow declaration
    /// order, so reordering members changes each command's value.
    /// </summary>
    unknown,
    /// <summary>
    /// creates something in the db, no response enpoint telling else something is wrong (crash)
    /// </summary>
    create,
    /// <summary>
    /// modifies something in the db, no response enpoint telling else something is wrong (crash)
    /// </summary>
    modify,
    /// <summary>
    ///  deletes something in the db, no response enpoint telling else something is wrong (crash)
    /// </summary>
    delete,
    /// <summary>
    /// modifes something in the db, needs a response endpoint telling if it was successfull or an error occured
    /// </summary>
    modifyByKey,
    /// <summary>
    /// deletes something in the db, needs a response endpoint telling if it was successfull or an error occured
    /// </summary>
    deleteByKey,
}
