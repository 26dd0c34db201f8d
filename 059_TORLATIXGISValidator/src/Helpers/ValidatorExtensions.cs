using TORLATIX.GISValidator.Model;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TORLATIX.GISValidator.Helpers
{
    public static class ValidatorExtensions
    {
        /// <summary>
        /// Used to separate a many field combination to obtain the desired result value. Essentially uses concatenated values.
        /// </summary>
        private const char FieldSeparator = '^';

        /// <summary>
        /// Obtém o valor do campo em questão consolidando valores compostos pelo separador <see cref="FieldSeparator"/> como se fossem um valor único sem separadores.
        /// </summary>
        /// <param name="layer">Tabela contendo o campo referência a ser buscado.</param>
        /// <param name="fieldName">Campo desejado para consolidar o valor desejado.</param>
        /// <param name="row">Linha avaliada.</param>
        /// <returns>Retorna o valor consolidado como uma <c>string</c> concatenada, se ele existir, ou retorna <c>null</c> caso a tabela, coluna desejada ou a linha não existam.</returns>
        private static string GetConcatenatedFieldValue(DataRows layer, string fieldName, List<object> row)
        {
            // Parts are joined without a separator, so "12"+"3" and "1"+"23" both give "123" and
            // compare equal.
            if (fieldName.Contains(FieldSeparator))
            {
                var fields = fieldName.Split(new[] { FieldSeparator }, StringSplitOptions.RemoveEmptyEntries);

                var value = string.Empty;

                foreach (var field in fields)
                {
                    // Any missing part column makes the whole value null, not a partial string.
                    if (!layer.ColumnExist(field))
                    {
                        return null;
                    }

                    var fieldValue = layer.GetDbValue(row, field);

                    // A null or DBNull part adds nothing, so "A^B" with A empty yields just B's
                    // value.
                    value += fieldValue ?? string.Empty;
                }

                return value;
            }

            if (!layer.ColumnExist(fieldName))
            {
                return null;
            }

            int idx = layer.Columns[fieldName];

            // Unlike the composite path, DBNull is not mapped to null here; its ToString gives an
            // empty string.
            return row[idx]?.ToString();
        }

        /// <summary>
        /// Obtém o valor do campo em questão de uma linha da <see cref="DataRows"/>, ou <c>null</c> caso o parâmetro <paramref name="currentRow"/> esteja vazio.
        /// </summary>
        /// <param name="layer">Tabela contendo o campo referência a ser buscado.</param>
        /// <param name="fieldName">Campo desejado para consolidar o valor desejado.</param>
        /// <param name="currentRow">Linha avaliada.</param>
        /// <returns>Retorna o valor consolidado se ele existir, ou retorna <c>null</c> caso a tabela, coluna desejada ou a linha não existam.</returns>
        public static string GetValueFromField(this DataRows layer, string fieldName, List<object> currentRow)
        {
            // An empty row returns null before any column lookup.
            if (layer is null || string.IsNullOrWhiteSpace(fieldName) || !currentRow.Any())
            {
                return null;
            }

            return GetConcatenatedFieldValue(layer, fieldName, currentRow);
        }
        /// <summary>
        /// Obtém uma lista de linhas que possuem o campo preenchido como o valor desejado da <see cref="DataRows"/>.
        /// </summary>
        /// <param name="layer">Tabela contendo o campo referência a ser buscado.</param>
        /// <param name="fieldName">Campo desejado para consolidar o valor desejado.</param>
        /// <param name="value">Valor que as linhas retornadas possuem no campo <paramref name="fieldName"/>.</param>
        /// <returns>Retorna uma lista de linhas, ou <c>null</c> caso a tabela, o campo ou o valor não sejam informados.</returns>
        public static List<List<object>> GetMatchingRows(this DataRows layer, string fieldName, string value)
        {
            // Returns null, not an empty list, for missing inputs; callers that iterate must check
            // for it.
            if (layer is null || string.IsNullOrWhiteSpace(fieldName) || value is null)
            {
                return null;
            }

            var valueString = value.ToString();

            // Each row's value is built the same way as the lookup key, so composite fields match
            // composite keys. Matching is ordinal.
            var resultRows = layer.Rows.Where(row =>
            {
                var layerFieldValue = GetConcatenatedFieldValue(layer, fieldName, row);

                return layerFieldValue != null && layerFieldValue == valueString;
            }).ToList();

            return resultRows;
        }

        /// <summary>
        /// Obtém a <see cref="DataRows"/> desejada obtida através do dicionário passado se a pesquisa for encontrar valores na camada ou nulo caso contrário.
        /// </summary>
        /// <param name="dict">Conjunto base de camadas.</param>
        /// <param name="layerName">Nome da camada desejada.</param>
        /// <returns>Retorna a camada, se ela existe, ou <c>null</c> caso a tabela não exista.</returns>
        public static DataRows GetLayer(this Dictionary<string, DataRows> dict, string layerName)
        {
            // Layers are keyed by bare file name, so "C:\data\pipes.shp" looks up "pipes".
            string path = Path.GetFileNameWithoutExtension(layerName);
            if (!dict.ContainsKey(path))
                return null;

            var layer = dict[path];
            return layer;
        }

        /// <summary>
        /// Verifica se todos os campos informados existem na <see cref="DataRows"/>.
        /// </summary>
        /// <param name="layer">Tabela base com campos.</param>
        /// <param name="fieldName">Campo atual ou múltiplos campos.</param>
        /// <returns>Retorna <c>true</c> todas as colunas informadas existem.</returns>
        public static bool CheckIfAllFieldsExist(this DataRows layer, string fieldName)
        {
            if (layer is null || string.IsNullOrWhiteSpace(fieldName))
            {
                return false;
            }

            if (fieldName.Contains(FieldSeparator))
            {
                // Empty parts from "A^^B" or a trailing "^" are dropped rather than treated as
                // missing columns.
                return fieldName.Split(new[] { FieldSeparator }, StringSplitOptions.RemoveEmptyEntries).All((field) =>
                {
                    return layer.ColumnExist(field);
                });
            }

            return layer.ColumnExist(fieldName);
        }

        /// <summary>
        /// Obtém os campos informados que não existem na <see cref="DataRows"/>.
        /// </summary>
        /// <param name="layer">Tabela base com campos.</param>
        /// <param name="fieldName">Campo atual ou múltiplos campos.</param>
        /// <returns>Retorna a lista de campos faltantes na camada informada.</returns>
        public static List<string> GetMissingFields(this DataRows layer, string fieldName)
        {
            var missingFields = new List<string>();
            // Missing inputs give an empty list, which reads as "nothing missing".
            if (layer is null || string.IsNullOrWhiteSpace(fieldName))
            {
                return missingFields;
            }

            if (fieldName.Contains(FieldSeparator))
            {
                var fieldsToCheck = fieldName.Split(new[] { FieldSeparator }, StringSplitOptions.RemoveEmptyEntries);
                // Keeps the order written in the field name and may repeat a name listed twice.
                missingFields.AddRange(fieldsToCheck.Where((field) => !layer.ColumnExist(field)));
            }
            else if (!layer.ColumnExist(fieldName))
            {
                missingFields.Add(fieldName);
            }

            return missingFields;
        }
    }
}
