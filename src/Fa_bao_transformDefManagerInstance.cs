/*
 * Declares an empty SingleInstance subclass closed over Fa_bao_transformDefManager.
 */
using Util.SingleInstance;
using Util;

public class Fa_bao_transformDefManagerInstance:SingleInstance<Fa_bao_transformDefManager>
{
};
