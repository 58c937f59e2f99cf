// Namespaces that files of this project import and that hold no types of their own.
namespace Indeed.Extensions { }
namespace Indeed.Messages { }
namespace Indeed.ServiceAbstractions { }
namespace Indeed.ServiceProference { }
