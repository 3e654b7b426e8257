/*
 * Declares an empty class that only names Battle_rankDefManager as SingleInstance's type argument.
 */
using Util;
using Util.SingleInstance;

public class Battle_rankDefManagerInstance : SingleInstance<Battle_rankDefManager>
{ }
