/*
 * Exception that carries a status code and optional response messages. Status can be set only
 * through a constructor. Details can be assigned after construction and stays null until it is.
 * The three constructors follow the standard Exception ones, with the status passed first.
 */
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.Models;
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model;
using System;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Services
{
    public class CityworksServiceException : Exception
    {
        public CommonEnums.StatusCodes Status { get; private set; }
        public CitiworksBaseResponseMessage[] Details { get; set; }
        public CityworksServiceException(CommonEnums.StatusCodes status)
        {
            Status = status;
        }
        public CityworksServiceException(CommonEnums.StatusCodes status, string message) : base(message)
        {
            Status = status;
        }
        public CityworksServiceException(CommonEnums.StatusCodes status, string message, Exception inner) : base(message, inner)
        {
            Status = status;
        }
    }
}
