/*
 * Declares an enum with two members fixed at the negative integers -500 and -600.
 */
namespace MV5 {
    enum ParamValue
    {
        UNINITIALIZED=-500,
        ERROR=-600,
    }

}
