using System;
using System.Collections.Generic;
using System.Linq;
using Galvavio.Common.DTO;

namespace Galvavio.Common.Constants
{
    /// <summary>
    /// Parses GS1 element strings into application identifiers (AIs), e.g. "]C1" then
    /// "0109501101530003" "17250131" "10LOT1" GS "21S123", or the bracketed form
    /// "(01)09501101530003(17)250131(10)LOT1".
    /// </summary>
    public static class GS1
    {
        /// <summary>
        /// Group separator, as FNC1 reaches the host: it ends a variable-length field.
        /// </summary>
        public const char GroupSeparator = (char)29;

        /// <summary>
        /// When true, ParseList also checks the check digit of GTINs, SSCCs and GLNs, as if its
        /// hasCheckSum argument were true.
        /// </summary>
        public static bool HasCheckSum { get; set; }

        /// <summary>
        /// Symbology identifiers of the GS1 symbologies; any other identifier means the data
        /// carries no AIs.
        /// </summary>
        private static readonly string[] GS1SymbologyIds = { "]C1", "]e0", "]e1", "]e2", "]d2", "]Q3", "]J1" };

        private class AiDefinition
        {
            public AiDefinition(string description, GS1TypeEnum type, bool isFixed, int length, bool numeric, bool isDate = false, bool hasCheckDigit = false)
            {
                Description = description;
                Type = type;
                IsFixed = isFixed;
                Length = length;
                Numeric = numeric;
                IsDate = isDate;
                HasCheckDigit = hasCheckDigit;
            }

            public string Description { get; }
            public GS1TypeEnum Type { get; }
            /// <summary>
            /// Fixed fields have exactly Length characters; variable ones 1 to Length.
            /// </summary>
            public bool IsFixed { get; }
            public int Length { get; }
            public bool Numeric { get; }
            public bool IsDate { get; }
            public bool HasCheckDigit { get; }
        }

        /// <summary>
        /// The AIs understood, from the GS1 General Specifications. No AI is a prefix of another,
        /// so the first match of 2, 3 or 4 digits is the AI.
        /// </summary>
        private static readonly Dictionary<string, AiDefinition> Definitions = CreateDefinitions();

        private static Dictionary<string, AiDefinition> CreateDefinitions()
        {
            var d = new Dictionary<string, AiDefinition>
            {
                ["00"] = new AiDefinition("Shipping Container Code", GS1TypeEnum.SSCCShippingContainerCode, true, 18, true, hasCheckDigit: true),
                ["01"] = new AiDefinition("Item Number", GS1TypeEnum.GTIN, true, 14, true, hasCheckDigit: true),
                ["02"] = new AiDefinition("Contained Item Number", GS1TypeEnum.NoGS1Data, true, 14, true, hasCheckDigit: true),
                ["10"] = new AiDefinition("Lot Number", GS1TypeEnum.Batch_Number, false, 20, false),
                ["11"] = new AiDefinition("Production Date", GS1TypeEnum.NoGS1Data, true, 6, true, isDate: true),
                ["13"] = new AiDefinition("Packaging Date", GS1TypeEnum.NoGS1Data, true, 6, true, isDate: true),
                ["15"] = new AiDefinition("Best Before Date", GS1TypeEnum.NoGS1Data, true, 6, true, isDate: true),
                ["16"] = new AiDefinition("Sell By Date", GS1TypeEnum.NoGS1Data, true, 6, true, isDate: true),
                ["17"] = new AiDefinition("Expiry Date", GS1TypeEnum.Expiry_Date, true, 6, true, isDate: true),
                ["20"] = new AiDefinition("Variant", GS1TypeEnum.NoGS1Data, true, 2, true),
                ["21"] = new AiDefinition("Serial Number", GS1TypeEnum.Serial_Number, false, 20, false),
                ["240"] = new AiDefinition("Additional Product Number", GS1TypeEnum.AdditionalProductNumber, false, 30, false),
                ["241"] = new AiDefinition("Customer Part Number", GS1TypeEnum.NoGS1Data, false, 30, false),
                ["250"] = new AiDefinition("Secondary Serial Number", GS1TypeEnum.NoGS1Data, false, 30, false),
                ["30"] = new AiDefinition("Quantity", GS1TypeEnum.QTYNumber, false, 8, true),
                ["37"] = new AiDefinition("Quantity", GS1TypeEnum.QTYNumber, false, 8, true),
                ["400"] = new AiDefinition("Customer Order Number", GS1TypeEnum.NoGS1Data, false, 30, false),
                ["420"] = new AiDefinition("Ship To Postal Code", GS1TypeEnum.NoGS1Data, false, 20, false),
                ["90"] = new AiDefinition("Internal", GS1TypeEnum.NoGS1Data, false, 30, false)
            };

            // 310n-369n: trade and logistic measures (weights, lengths, ...), six digits with the
            // decimal point n places from the right, e.g. 3102 001250 is 12.50 kg.
            var measures = new[] { new { From = 310, To = 316 }, new { From = 320, To = 337 }, new { From = 340, To = 357 }, new { From = 360, To = 369 } };
            foreach (var range in measures)
            {
                for (int ai = range.From; ai <= range.To; ai++)
                {
                    for (int n = 0; n <= 5; n++)
                    {
                        d[ai.ToString() + n] = new AiDefinition(ai == 310 ? "Net Weight (kg)" : ai == 330 ? "Gross Weight (kg)" : "Measure", GS1TypeEnum.NoGS1Data, true, 6, true);
                    }
                }
            }

            // 410-414: global location numbers (ship to, bill to, ...).
            for (int ai = 410; ai <= 414; ai++)
            {
                d[ai.ToString()] = new AiDefinition("Location Number", GS1TypeEnum.NoGS1Data, true, 13, true, hasCheckDigit: true);
            }

            // 91-99: company internal information.
            for (int ai = 91; ai <= 99; ai++)
            {
                d[ai.ToString()] = new AiDefinition("Company Internal", GS1TypeEnum.NoGS1Data, false, 90, false);
            }

            return d;
        }

        /// <summary>
        /// The AI of a GS1 type, as found in GS1Data.Code; "XX" (the non-GS1 marker) for NoGS1Data.
        /// </summary>
        public static string GetGS1CodeFromGS1TypeEnum(GS1TypeEnum type)
        {
            switch (type)
            {
                case GS1TypeEnum.SSCCShippingContainerCode:
                    return "00";
                case GS1TypeEnum.GTIN:
                    return "01";
                case GS1TypeEnum.Batch_Number:
                    return "10";
                case GS1TypeEnum.Expiry_Date:
                    return "17";
                case GS1TypeEnum.Serial_Number:
                    return "21";
                case GS1TypeEnum.QTYNumber:
                    return "37";
                case GS1TypeEnum.AdditionalProductNumber:
                    return "240";
                default:
                    return "XX";
            }
        }

        /// <summary>
        /// One GS1Data per AI, in the order scanned, with Code the AI and Value its raw text. Data
        /// with no AIs (empty, or a non-GS1 symbology identifier) gives an empty list. A malformed
        /// code (unknown AI, field too short or too long, a non-digit in a numeric field, a bad
        /// date or, when checked, a bad check digit) throws a FormatException if throwException is
        /// set; otherwise the elements read before the fault are returned.
        /// </summary>
        public static List<GS1Data> ParseList(string data, bool throwException, bool hasCheckSum)
        {
            var parsed = new List<GS1Data>();
            if (string.IsNullOrEmpty(data))
            {
                return parsed;
            }

            int pos = 0;
            if (data[0] == ']')
            {
                if (data.Length < 3 || !GS1SymbologyIds.Contains(data.Substring(0, 3)))
                {
                    return parsed;
                }
                pos = 3;
            }

            bool checkDigits = hasCheckSum || HasCheckSum;
            while (pos < data.Length)
            {
                if (data[pos] == GroupSeparator)
                {
                    pos++;
                    continue;
                }

                bool bracketed = data[pos] == '(';
                string ai = null;
                AiDefinition definition = null;
                if (bracketed)
                {
                    int close = data.IndexOf(')', pos);
                    if (close > pos)
                    {
                        ai = data.Substring(pos + 1, close - pos - 1);
                        Definitions.TryGetValue(ai, out definition);
                        pos = close + 1;
                    }
                }
                else
                {
                    for (int length = 2; length <= 4 && definition == null && pos + length <= data.Length; length++)
                    {
                        ai = data.Substring(pos, length);
                        Definitions.TryGetValue(ai, out definition);
                    }
                    if (definition != null)
                    {
                        pos += ai.Length;
                    }
                }
                if (definition == null)
                {
                    return Fail(parsed, throwException, $"Unknown GS1 application identifier at position {pos}.");
                }

                // A variable field runs to the separator (or, bracketed, the next "(") or the end.
                int end = pos;
                if (definition.IsFixed)
                {
                    end = pos + definition.Length;
                }
                else
                {
                    while (end < data.Length && data[end] != GroupSeparator && !(bracketed && data[end] == '('))
                    {
                        end++;
                    }
                }

                if (end > data.Length || end == pos || end - pos > definition.Length ||
                    (bracketed && end < data.Length && data[end] != '(' && data[end] != GroupSeparator))
                {
                    return Fail(parsed, throwException, $"GS1 field ({ai}) has the wrong length.");
                }

                string value = data.Substring(pos, end - pos);
                string fault = Validate(value, definition, checkDigits);
                if (fault != null)
                {
                    return Fail(parsed, throwException, $"GS1 field ({ai}) {fault}.");
                }

                parsed.Add(new GS1Data { Code = ai, Description = definition.Description, Value = value, GS1Type = definition.Type });
                pos = end;
            }

            return parsed;
        }

        /// <summary>
        /// Null when the value is valid, otherwise what is wrong with it.
        /// </summary>
        private static string Validate(string value, AiDefinition definition, bool checkDigits)
        {
            if (definition.Numeric && !value.All(c => c >= '0' && c <= '9'))
            {
                return "is not numeric";
            }
            if (definition.IsDate)
            {
                // YYMMDD; day 00 stands for the last day of the month.
                int month = int.Parse(value.Substring(2, 2));
                int day = int.Parse(value.Substring(4, 2));
                if (month < 1 || month > 12 || day > DateTime.DaysInMonth(2000 + int.Parse(value.Substring(0, 2)), month))
                {
                    return "is not a YYMMDD date";
                }
            }
            if (checkDigits && definition.HasCheckDigit)
            {
                // GS1 mod 10: weights 3, 1, 3, ... from the digit left of the check digit.
                int sum = 0;
                for (int i = value.Length - 2, weight = 3; i >= 0; i--, weight = 4 - weight)
                {
                    sum += (value[i] - '0') * weight;
                }
                if ((10 - sum % 10) % 10 != value[value.Length - 1] - '0')
                {
                    return "has a wrong check digit";
                }
            }
            return null;
        }

        private static List<GS1Data> Fail(List<GS1Data> parsed, bool throwException, string message)
        {
            if (throwException)
            {
                throw new FormatException(message);
            }
            return parsed;
        }
    }
}
