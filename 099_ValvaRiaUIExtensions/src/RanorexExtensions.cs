/*
 * Extension methods that label WinForms controls, tool strip menu items and their accessibility
 * objects with a translated text and with an identifier taken from the translation call that
 * produced it. A caller passes a lambda wrapping a call on a type named Translation.
 * GetTranslationParameters runs the lambda to get the text. TranslationExpressionVisitor walks the
 * lambda's tree to read the class and method arguments and the called method's name, and that name
 * picks the TranslationTopic. The SetTextRanorex overloads then write "Class.Topic.Method" into
 * AccessibleName and into the accessibility object's Name, and write the text into Text,
 * AccessibleDescription and the accessibility Value.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;

namespace ValvaRia.UIExtensions
{
	public static class RanorexExtensions
	{
		public static void GetTranslationParameters(this Expression<Func<string>> expr, out string? translatedText, out string? className, out string? methodName, out TranslationTopic translationTopic)
		{
			translationTopic = TranslationTopic.Unknown;
            // The lambda is compiled and invoked on every call, so the translation runs here; the
            // visitor below reads its tree without invoking the whole lambda again.
            translatedText = expr.Compile().Invoke();

            var visitor = new TranslationExpressionVisitor();
			visitor.Visit(expr);

			// When no Translation call with a readable string first argument is found, class and
			// method stay null and the topic stays Unknown; the callers pass those nulls on, so
			// the identifier becomes ".Unknown.".
			if(!string.IsNullOrEmpty(visitor.ClassName))
			{
				className = visitor.ClassName;
				methodName = visitor.MethodName;
				// Only Tip, Msg and Alt get their own topic; any other method name on Translation,
				// such as "Get", maps to Txt.
				switch(visitor.TranslationMethodName)
				{
					case "Tip":
					translationTopic = TranslationTopic.Tip;
					break;
					case "Msg":
					translationTopic = TranslationTopic.Msg;
					break;
					case "Alt":
					translationTopic = TranslationTopic.Alt;
					break;
					default:
					translationTopic = TranslationTopic.Txt;
					break;
				}
			}
			else
			{
				className = null;
				methodName = null;
			}
		}

		public static void SetTextRanorex<T>(this T? control, Expression<Func<string>> translationMethodExpression) where T : Control
		{
			GetTranslationParameters(translationMethodExpression, out string? translatedText, out string? className, out string? methodName, out TranslationTopic translationTopic);
			control.SetTextRanorex(translatedText!, className!, methodName!, translationTopic);
		}

		public static void SetTextRanorex<T>(this T? control, string translatedText, string translationClassName, string translationMethodName, TranslationTopic translationTopic = TranslationTopic.Txt) where T : Control
		{
			if(control is null)
			{
				return;
			}

			// SetRanorexInfo writes this same identifier into the accessibility object's Name, so
			// both places carry the same string.
			control.AccessibleName = $"{translationClassName}.{translationTopic}.{translationMethodName}";
			control.AccessibilityObject.SetRanorexInfo(translatedText, translationClassName, translationMethodName, translationTopic);

			control.AccessibleDescription = translatedText;
			control.Text = translatedText;
		}

		public static void SetTextRanorex(this ToolStripMenuItem? control, Expression<Func<string>> translationMethodExpression)
        {
            GetTranslationParameters(translationMethodExpression, out string? translatedText, out string? className, out string? methodName, out TranslationTopic translationTopic);
            control.SetTextRanorex(translatedText!, className!, methodName!, translationTopic);
        }

        public static void SetTextRanorex(this ToolStripMenuItem? control, string translatedText, string translationClassName, string translationMethodName, TranslationTopic translationTopic = TranslationTopic.Txt)
		{
			if (control is null)
			{
				return;
			}

            control.AccessibleName = $"{translationClassName}.{translationTopic}.{translationMethodName}";
			control.AccessibilityObject.SetRanorexInfo(translatedText, translationClassName, translationMethodName, translationTopic);

			control.AccessibleDescription = translatedText;
			control.Text = translatedText;
		}

		public static void SetRanorexInfo(this AccessibleObject? control, string translatedText, string translationClassName, string translationMethodName, TranslationTopic translationTopic = TranslationTopic.Txt)
		{
			if (control is null)
			{
				return;
			}

			control.Name = $"{translationClassName}.{translationTopic}.{translationMethodName}";
			control.Value = translatedText;
		}
	}

	internal class TranslationExpressionVisitor : ExpressionVisitor
	{
		public string? ClassName { get; private set; }
		public string? MethodName { get; private set; }
		public string? TranslationMethodName { get; private set; }

		/// <summary>
		/// Children are visited after this call's own check, so a Translation call nested in an
		/// argument overwrites TranslationMethodName, and overwrites ClassName or MethodName only
		/// when its arguments yield strings.
		/// </summary>
		protected override Expression? VisitMethodCall(MethodCallExpression node)
		{
			// Only the simple type name is compared, so a type named Translation in any namespace
			// matches.
			if (node.Method.DeclaringType.Name == "Translation")
			{
				this.TranslationMethodName = node.Method.Name;
				if (node.Arguments.Count >= 2)
				{
					if ((ExtractValue(node.Arguments[0]) is string className))
					{
						this.ClassName = className;
					}

					if ((ExtractValue(node.Arguments[1]) is string methodName))
					{
						this.MethodName = methodName;
					}
				}
			}

			return base.VisitMethodCall(node);
		}

		/// <summary>
		/// Values are resolved in this order: a constant, then a static field or property, then an
		/// instance member read from a recursively extracted owner, and otherwise by compiling and
		/// invoking the expression. A captured local resolves as a field on a closure constant. Any
		/// exception returns null.
		/// </summary>
		static object? ExtractValue(Expression expression)
		{
			try
			{
				if (expression is ConstantExpression constant)
				{
					return constant.Value;
				}

				if (expression is MemberExpression member)
				{
					if (member.Expression == null)
					{
						if (member.Member is FieldInfo staticField)
						{
							return staticField.GetValue(null);
						}
						if (member.Member is PropertyInfo staticProp)
						{
							return staticProp.GetValue(null);
						}
					}
					else
					{
						var instance = ExtractValue(member.Expression);
						if (instance != null)
						{
							if (member.Member is FieldInfo field)
							{
								return field.GetValue(instance);
							}
							if (member.Member is PropertyInfo prop)
							{
								return prop.GetValue(instance);
							}
						}
					}
				}

				// This is also reached when a member's owner evaluates to null, or when the member
				// is neither a field nor a property.
				var lambda = Expression.Lambda(expression);
				var compiled = lambda.Compile();
				return compiled.DynamicInvoke();
			}
			catch
			{
				return null;
			}
		}
    }

    /// <summary>
    /// Only Unknown, Txt, Tip, Msg and Alt are assigned in this file, and the member's name appears
    /// as the middle part of the identifier.
    /// </summary>
    public enum TranslationTopic
    {
        Unknown,
        Txt,
        Tip,
        Msg,
        Alt,
        CtrlTip,
        Caption,
        misc,
    }
}
