// Client side helper functions, included once per page by the Root master page.
// No page calls a function from here yet.
