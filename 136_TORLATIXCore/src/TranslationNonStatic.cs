using ValvaRia.Interfaces;

namespace TORLATIX.Core
{
    /// <summary>
    /// Нестатический интерфейсный объект для прокладки с опциональным объектом ITranslation
    /// </summary>
    public class TranslationNonStatic: ITranslation
    {
        /// <summary>
        /// Перевод с помощью класса-обертки ITranslation или словаря Translation. Сначала пытается найти перввод в ITranslation, потом в Translation. Если ничего не помогло, то возвращает defaultText.
        /// </summary>
        /// <param name="className">Имя класса, в котором содержится текст. Аргументы типа ${0} и {0}$ могут использоваться для динамического указания идентификатора</param>
        /// <param name="element">Имя елемента, в котором содержится текст. Аргументы типа ${0} и {0}$ могут использоваться для динамического указания идентификатора</param>
        /// <param name="defaultText">Текст, который будет отображен, если перевод во всех словарях не был найден</param>
        /// <param name="args">Группа из аргументов, который будут заменены при указании спец-выражений типа {0} в переведенной строчке</param>
        /// <returns></returns>
        public string Txt(string className, string element, string defaultText, params object[] args)
        {
            // Forwards straight to the static Translation.Txt, so lookup order and the defaultText
            // fallback are whatever Translation does; this instance holds no state of its own.
            return Translation.Txt(className, element, defaultText, args);
        }

        /// <summary>
        /// Перевод строчек в диалоговых окнах с помощью либо класса-обертки ITranslation, либо словаря Translation.
        /// Сначала пытается найти перввод в ITranslation, потом в Translation. Если ничего не помогло, то возвращает defaultText.
        /// </summary>
        /// <param name="className">Имя класса, в котором содержится текст. Аргументы типа ${0} и {0}$ могут использоваться для динамического указания идентификатора</param>
        /// <param name="element">Имя елемента, в котором содержится текст. Аргументы типа ${0} и {0}$ могут использоваться для динамического указания идентификатора</param>
        /// <param name="defaultText">Текст, который будет отображен, если перевод во всех словарях не был найден</param>
        /// <param name="args">Группа из аргументов, который будут заменены при указании спец-выражений типа {0} в переведенной строчке</param>
        /// <returns></returns>
        public string Msg(string className, string element, string defaultText, params object[] args)
        {
            // Same forwarding as Txt but through Translation.Msg, the dialog-text path, so a
            // dialog string can be translated differently from a plain UI label with the same
            // className/element.
            return Translation.Msg(className, element, defaultText, args);
        }

        /// <summary>
        /// Перевод ToolTips. Сначала пытается найти перввод в ITranslation, потом в Translation. Если ничего не помогло, то возвращает defaultText.
        /// </summary>
        /// <param name="className">Имя класса, в котором содержится текст. Аргументы типа ${0} и {0}$ могут использоваться для динамического указания идентификатора</param>
        /// <param name="element">Имя елемента, в котором содержится текст. Аргументы типа ${0} и {0}$ могут использоваться для динамического указания идентификатора</param>
        /// <param name="defaultText">Текст, который будет отображен, если перевод во всех словарях не был найден</param>
        /// <param name="args">Группа из аргументов, который будут заменены при указании спец-выражений типа {0} в переведенной строчке</param>
        /// <returns></returns>
        public string Tip(string className, string element, string defaultText, params object[] args)
        {
           // Forwards to Translation.Tip; tooltip lookups stay separate from Txt and Msg, and args
           // are passed through unchanged.
           return Translation.Tip(className, element, defaultText, args);
        }
    }
}
