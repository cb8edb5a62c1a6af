/*
 * Holds an expression's kind, its text and the error message to show for it, as a serializable
 * settings object. The constructors accept only the Default and Regular kinds and fall back to
 * Default with placeholder texts for any other kind. The properties afterwards store whatever they
 * are given.
 */
using System;
using Cydemex.TalroZa.Utdata.Types;

namespace Cydemex.TalroZa.Utdata.Common
{
    [Serializable]
    public class ExpressionValidator
    {
        String mExpressionText = String.Empty;
        /// <summary>
        /// Left at the enum's zero value by the parameterless constructor.
        /// </summary>
        ExpressionType mType;
        String mExpressionErrorMessage = String.Empty;

        public ExpressionValidator()
        {
        }

        /// <summary>
        /// Keeps the caller's text and message only for Default or Regular; any other kind discards
        /// both and uses the Default placeholders.
        /// </summary>
        public ExpressionValidator(ExpressionType typeOfExpression, String textOfExpression, String errorMessageOfExpression)
        {
            switch (typeOfExpression)
            {
                case ExpressionType.Default:
                case ExpressionType.Regular:
                    mType = typeOfExpression;
                    mExpressionText = textOfExpression;
                    mExpressionErrorMessage = errorMessageOfExpression;
                    break;
                default:
                    mType = ExpressionType.Default;
                    mExpressionText = "<ange funktions uttryck>";
                    mExpressionErrorMessage = "<felmeddelandetext>";
                    break;
            }
        }

        /// <summary>
        /// Regular gets its own placeholder prompt. Default and unknown kinds share the Default
        /// prompt, and an unknown kind is also reset to Default.
        /// </summary>
        public ExpressionValidator(ExpressionType typeOfExpression)
        {
            mType = typeOfExpression;
            switch (mType)
            {
                case ExpressionType.Default:
                    mExpressionText = "<ange funktions uttryck>";
                    mExpressionErrorMessage = "<felmeddelandetext>";
                    break;
                case ExpressionType.Regular:
                    mExpressionText = "<ange funktions reguljära uttryck>";
                    mExpressionErrorMessage = "<felmeddelandetext>";
                    break;
                default:
                    mType = ExpressionType.Default;
                    mExpressionText = "<ange funktions uttryck>";
                    mExpressionErrorMessage = "<felmeddelandetext>";
                    break;
            }
        }

        public String ExpressionErrorMessage
        {
            get { return mExpressionErrorMessage; }
            set { mExpressionErrorMessage = value; }
        }
        
        public String ExpressionText
        {
            get { return mExpressionText; }
            set { mExpressionText = value; }
        }

        /// <summary>
        /// The setter does no check, so it can store a kind that the constructors would have
        /// replaced with Default.
        /// </summary>
        public ExpressionType ExpressionType
        {
            get { return mType; }
            set { mType = value; }
        }
    }
}
