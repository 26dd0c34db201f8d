/*
 * Extends the V4_4 connections entity with two free-text V6 fields, pipe condition and comments,
 * each tagged with its PacpName string.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V4_4.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.V6.Entities;

public class MacpConnectionsV6 : MacpConnectionsV4_4
{
    [PacpName("Pipe_Condition")]
    public string? PipeCondition { get; set; }

    [PacpName("Comments")]
    public string? Comments { get; set; }
}
