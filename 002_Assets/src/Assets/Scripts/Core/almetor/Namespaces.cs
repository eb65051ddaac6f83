// 文件里导入、但没有类型的命名空间
namespace com.almetor.game { }
namespace com.almetor.game.util { }
namespace com.almetor.game.http { }
namespace com.taldetro.framework { }
