/*
 * Picks a mapping strategy for each record line from the first four characters of the trimmed
 * line, and keeps it in the public Strategy field for the caller to apply. It remembers the last
 * *ALG, *RIO or *PUT header it has seen, so a *WAA observation line is mapped against the right
 * parent record type. Strategy stays null until ResolveStrategy has matched a line.
 */
using System;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.ImportHandlers.StrategyMappings;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.ImportHandlers
{
    class SufribStrategyCreator
    {
        private const string ALGE_STATE = "*ALG";
        private const string RIOO_STATE = "*RIO";
        private const string PUT_STATE = "*PUT";
        private const string WAAR_STATE = "*WAA";
        private const string MRIO_STATE = "*MRI";
        private const string MPUT_STATE = "*MPU";

        public ISufribStrategy Strategy;
        const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.Sufrib.ImportHandlers.SufribModelCreator";
        private string currentState { get; set; }
        private string previousState { get; set; }

        public void ResolveStrategy(string line)
        {
            currentState = line.Trim().SubstringSafe(0, 4); ;
            // An empty trimmed line returns early, leaving Strategy and previousState as they
            // were.
            if (string.IsNullOrWhiteSpace(currentState))
            {
                return;
            }
            switch (currentState)
            {
                case ALGE_STATE:
                    // Only *ALG, *RIO and *PUT update previousState. A *WAA after an *MRI or *MPU
                    // line still resolves against the header before it.
                    previousState = currentState;
                    Strategy = new AlgeSufribStrategy(line);
                    break;
                case RIOO_STATE:
                    Strategy = new RiooSufribStrategy(line);
                    previousState = currentState;
                    break;
                case PUT_STATE:
                    Strategy = new PutSufribStrategu(line);
                    previousState = currentState;
                    break;
                case WAAR_STATE:
                    // The choice rests on the last *ALG, *RIO or *PUT header. If that header is
                    // *ALG, or none has been seen, the line is rejected.
                    if (previousState == RIOO_STATE || previousState == WAAR_STATE)
                    {
                        Strategy = new RiooWarrStrategy(line);
                    }
                    else if (previousState == PUT_STATE)
                    {
                        Strategy = GetPutWaarStrategy(line);
                    }
                    else
                    {
                        throw new ArgumentException(Translation.Txt(CLASS_NAME, "ResolveStrategyNotRecognized", "Can't determinate data type based on file"));
                    }
                    break;
                case MRIO_STATE:
                    Strategy = new MrioStrategy(line);
                    break;
                case MPUT_STATE:
                    Strategy = new MputStrategy(line);
                    break;
                // Any other prefix throws, so a single unrecognised record type stops the parse of
                // the whole file.
                default:
                    throw new ArgumentException(Translation.Txt(CLASS_NAME, "ResolveStrategyNotRecognized", "Can't determinate data type based on file"));
            }
        }

        private static ISufribStrategy GetPutWaarStrategy(string line)
        {
            ISufribStrategy result;
            // Reads three characters starting at index 51, then trims them and upper-cases them.
            // For example, "dca" becomes "DCA" and selects PutWarrDcaStrategy, while any other
            // code falls back to PutWarrStrategy.
            switch (line.SubstringSafe(51, 3).Trim().ToUpper())
            {
                case "DCA":
                    result = new PutWarrDcaStrategy(line);
                    break;
                case "DCG":
                    result = new PutWarrDcgStrategy(line);
                    break;
                default:
                    result = new PutWarrStrategy(line);
                    break;
            }
            return result;
        }
    }
}
