CREATE TABLE parameter (
    tag TEXT PRIMARY KEY,
    value TEXT NOT NULL DEFAULT ''
);

INSERT INTO parameter (tag) VALUES
    ('customer_pairing'), ('branch_id'), ('due_date'), ('due_date_time'), ('department_id'),
    ('sales_order_no'), ('sales_order_date'), ('currency'), ('note'), ('print_zero_price');

CREATE TABLE sales_order (
    sales_order_no TEXT PRIMARY KEY,
    sales_order_date TEXT,
    due_date TEXT,
    due_date_time TEXT,
    customer_pairing TEXT,
    branch_id TEXT,
    department_id TEXT,
    print_zero_price INTEGER,
    currency TEXT,
    note TEXT
);
